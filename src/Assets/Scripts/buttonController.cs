/*
 * Relays on-screen button press and release events to the player's steering and driving flags;
 * true sets the matching flag on the shared player instance and false clears it, and the player
 * reads them every frame.
 */
using UnityEngine;

public class buttonController : MonoBehaviour
{
    /// <summary>
    /// Needs playerController.Instance registered in its Awake before any button event arrives.
    /// </summary>
    public void turnLeft(bool drag)
    {
        if (drag)
        {
            playerController.Instance.turnL = true;
        }
        else
        {
            playerController.Instance.turnL = false;
        }
    }
    public void turnRight(bool drag)
    {
        if (drag)
        {
            playerController.Instance.turnR = true;
        }
        else
        {
            playerController.Instance.turnR = false;
        }
    }
    public void drive(bool drag)
    {
        if (drag)
        {
            playerController.Instance.drv = true;
        }
        else
        {
            playerController.Instance.drv = false;
        }
    }
}
