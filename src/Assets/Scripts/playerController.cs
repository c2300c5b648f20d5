/*
 * Runs the player's driving, scoring and round timer. Flags set by the buttons steer and drive the
 * body every frame, while two self-restarting coroutines count time down each second and beep
 * every 0.2 seconds while driving. When time runs out, a better score is stored under high and the
 * scene reloads. Until isStarted is set, the game nearly freezes and shows the stored best score.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class playerController : MonoBehaviour
{
    public Rigidbody2D rb2d;
    public bool turnL;
    public bool turnR;
    public bool drv;
    public bool isStarted;
    public AudioClip beep;
    public AudioSource src;
    bool play;
    public int points;
    public Text pointsText;

    public int time = 20;
    public Text timeText;
    public static playerController Instance;
    private void Awake()
    {
        // Other scripts reach the player through Instance; only the first one to wake registers.
        if (Instance == null)
        {
            Instance = this;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        rb2d.GetComponent<Rigidbody2D>();
        StartCoroutine(beepSound());
        StartCoroutine(timer());
    }

    IEnumerator timer()
    {
        yield return new WaitForSeconds(1f);
        time--;
        StartCoroutine(timer());
    }

    // Update is called once per frame
    void Update()
    {
        if(time <= 0)
        {
            if(points > PlayerPrefs.GetInt("high"))
            {
                PlayerPrefs.SetInt("high", points);
            }
            // Raising time keeps this branch from firing again before the reload takes effect.
            time = 60;
            UnityEngine.SceneManagement.SceneManager.LoadScene("SampleScene");
        }
        if (!isStarted)
        {
            pointsText.text = PlayerPrefs.GetInt("high").ToString();
            // WaitForSeconds uses scaled time, so each one-second tick would take about 10000 real
            // seconds and the countdown effectively halts.
            Time.timeScale = 0.0001f;
        }
        else
        {
            Time.timeScale = 1f;
            pointsText.text = points.ToString();
        }
        timeText.text = time.ToString();
        if (turnL)
        {
            turnLeft();
        }
        else if (!turnL)
        {
            rb2d.angularVelocity = 0;
        }

        if (turnR)
        {
            turnRight();
        }
        else if (!turnR)
        {
            rb2d.angularVelocity = 0;
        }

        if (drv)
        {
            drive();
            play = true;
        }
        else if (!drv)
        {
            play = false;
            // Releasing drive stops the body at once instead of letting it coast.
            rb2d.velocity = Vector2.zero;
        }
    }

    public void turnRight()
    {
        rb2d.AddTorque(-15);
    }
    public void turnLeft()
    {
        rb2d.AddTorque(15);
    }

    IEnumerator beepSound()
    {
        if (play)
        {
            src.Play();
        }
        yield return new WaitForSeconds(0.2f);
        StartCoroutine(beepSound());
    }

    public void drive()
    {
        // Relative force follows the body's rotation, so it always pushes along its local up axis.
        rb2d.AddRelativeForce(new Vector2(0, 5 ) );
    }
}
