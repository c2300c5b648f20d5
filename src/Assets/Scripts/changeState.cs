/*
 * Toggles a given object's visibility from UI events and starts the game when the object is named
 * menu; the first instance survives scene loads.
 */
using UnityEngine;

public class changeState : MonoBehaviour
{
    public static changeState Instance;
    private void Awake()
    {
        if (Instance == null)
        {
            DontDestroyOnLoad(this);
            Instance = this;
        }
    }
    public void change(GameObject what)
    {
        if (what.activeSelf)
        {
            what.SetActive(false);
        }
        else
        {
            what.SetActive(true);
        }
        // This check runs after either toggle direction, so both hiding and showing menu start the
        // game.
        if (what.transform.name == "menu")
        {
            playerController.Instance.isStarted = true;
        }
    }
}
