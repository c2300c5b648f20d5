/*
 * Keeps this rigidbody drifting upward by pushing it up with a force of 10 whenever its speed
 * drops below 1.
 */
using UnityEngine;

public class Camera : MonoBehaviour
{
    public Rigidbody2D rb2d;

    // Start is called before the first frame update
    void Start()
    {
        rb2d.GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if(rb2d.velocity.magnitude < 1)
        {
            rb2d.AddForce(new Vector2(0,10));
        }
    }
}
