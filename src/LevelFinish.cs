/*
 * Runs a race against the clock. Reaching this object as Player raises difficulty and reloads Run,
 * while letting the countdown expire costs a life. The countdown ticks in FixedUpdate but is
 * checked in Update.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelFinish : MonoBehaviour {

    public Text difficulty;
    public Text lives;
    public Text timer;
    private float time_left;

    // Use this for initialization
    void Start ()
    {
        difficulty.text = string.Format("{0:0.00}", Initializer.diff_mult) + "x";
        lives.text = "Lives:" + Initializer.lives.ToString();
        // Here difficulty shortens the time: diff_mult 1.8 gives 10 / 1.1 ≈ 9.09 seconds.
        time_left = 10.0f / (1.0f + (Initializer.diff_mult - 1.0f)/8.0f);
    }

    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so the countdown follows
        // physics time.
        time_left -= Time.deltaTime;
        timer.text = string.Format("{0:0.000}", Mathf.Max(0.0f, time_left));
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        // This matches on the object's name, not its tag.
        if (col.gameObject.name == "Player")
        {
            Initializer.diff_mult += 0.01f;
            SceneManager.LoadScene("Run");
        }
    }

    private void Update()
    {
        // Once a frame, so a frame of several fixed steps costs one life.
        if (time_left <= 0.0f)
        {
            Initializer.lives--;
            if (Initializer.lives <= 0)
            {
                SceneManager.LoadScene("_Over");
            }
            else
            {
                SceneManager.LoadScene("Run");
            }
        }

        Initializer.time_played += Time.deltaTime;
    }
}
