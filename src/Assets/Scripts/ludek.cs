/*
 * Drives a wandering figure that picks a new random push every 0.2 to 3 seconds and keeps pushing
 * until its speed reaches 2. On any collision it hides itself, instantiates man at a random spot
 * and places a gr copy just left of its position; only a Player-tagged hit plays the sound and
 * scores.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ludek : MonoBehaviour
{
    public Rigidbody2D rb2d;
    public float x;
    public AudioSource aud;
    public GameObject gr;
    public GameObject man;
    public float y;
    private void Spawn()
    {
        x = Random.Range(-4,5);
        y = Random.Range(-4,5);
        GameObject dude = Instantiate(man);
        // Integer Random.Range excludes the upper bound, so each coordinate runs from -5 to 4.
        dude.transform.position = new Vector2(Random.Range(-5,5), Random.Range(-5,5));
    }
    // Start is called before the first frame update
    void Start()
    {

        rb2d.GetComponent<Rigidbody2D>();
        aud.GetComponent<AudioSource>();
        StartCoroutine(changeMove());
    }

    private IEnumerator changeMove()
    {
        yield return new WaitForSeconds(Random.Range(0.2f, 3f));
        // Stopping before the new direction keeps old momentum from mixing into the next push.
        rb2d.velocity = Vector2.zero;
        // Each axis gets -4 to 4; drawing zero on both leaves the figure standing until the next
        // change.
        x = Random.Range(-4, 5);
        y = Random.Range(-4, 5);
        StartCoroutine(changeMove());
    }
    // Update is called once per frame
    void Update()
    {
        if(rb2d.velocity.magnitude < 2)
        {
            rb2d.AddForce(new Vector2(x, y));
        }
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if(other.transform.tag == "Player")
        {
            aud.Play();
            playerController.Instance.points++;
        }
        Spawn();
        gameObject.SetActive(false);
        GameObject over = Instantiate(gr);
         over.transform.position = new Vector2(transform.position.x -0.3f,transform.position.y);
    }

}
