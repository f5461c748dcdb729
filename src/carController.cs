/*
 * Steers the player's car and runs the round's countdown. Surviving it raises difficulty and loads
 * Smash, while hitting an Enemy Car costs a life. The car's x is kept in its own position field,
 * changed by touch and axis input, clamped between minPos and maxPos, and written to the transform
 * each frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class carController : MonoBehaviour {

    public float carSpeed;
    public float minPos;
    public float maxPos;
    public Text difficulty;
    public Text lives;
    public Text timer;

    private Vector3 position;
    private Rigidbody2D rb;
    private float time_left;
    private int midpoint;


    private void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
    }


    void Start () {

        Screen.orientation = ScreenOrientation.Portrait;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        difficulty.text = string.Format("{0:0.00}", Initializer.diff_mult) + "x";
        lives.text = "Lives:" + Initializer.lives.ToString();

        // Time allowed grows with difficulty: diff_mult 1.8 gives 11 seconds.
        time_left = 10.0f * (1.0f + (Initializer.diff_mult - 1.0f)/8.0f);
        // This is the screen's horizontal midpoint in pixels, taken once at start, and touch x
        // positions are compared against it.
        midpoint = Screen.height / 2;
        position = transform.position;
	}

    void Update()
    {
        time_left -= Time.deltaTime;
        timer.text = string.Format("{0:0.000}", Mathf.Max(0.0f, time_left));
        if (time_left <= 0.0f)
        {
            Initializer.diff_mult += 0.01f;
            SceneManager.LoadScene("Smash");
        }

        if (Input.touchCount > 0)
        {

            // Only the first touch counts: the left half moves the car left and the right half
            // moves it right, at carSpeed units per second.
            if (Input.GetTouch(0).position.x <= midpoint)
            {
                position.x += -carSpeed * Time.deltaTime;
            }
            else
            {
                position.x += carSpeed * Time.deltaTime;
            }
        }

        // Axis input adds on top of touch, so both can move the car in the same frame.
        position.x += Input.GetAxis("Horizontal") * carSpeed * Time.deltaTime;
        // Clamping after both inputs bounds their combined move.
        position.x = Mathf.Clamp(position.x, minPos, maxPos);
        transform.position = position;
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Enemy Car")
        {
            Initializer.lives--;
            if (Initializer.lives <= 0)
            {
                SceneManager.LoadScene("_Over");
            }
            else
            {
                SceneManager.LoadScene("Smash");
            }
        }
    }
}
