/*
 * Runs a spelling round. Each frame it compares the typed answer with the target word: a match
 * raises difficulty and loads Fall. Otherwise the countdown continues, and expiry costs a life.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SpellFinish : MonoBehaviour
{
    public Text answer;
    public Text difficulty;
    public Text lives;
    public Text spellthis;
    public Text timer;
    private float time_left;

    // Use this for initialization
    void Start()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        lives.text = "Lives:" + Initializer.lives.ToString();
        difficulty.text = string.Format("{0:0.00}", Initializer.diff_mult) + "x";
        // More difficulty means less time: diff_mult 1.8 gives about 9.09 seconds.
        time_left = 10.0f / (1.0f + (Initializer.diff_mult - 1.0f) / 8.0f);
    }

    void Update()
    {
        if (answer.text == spellthis.text)
        {
            Initializer.diff_mult += 0.01f;
            SceneManager.LoadScene("Fall");
            // Returning skips the countdown, so a match in the same frame as expiry never also
            // costs a life.
            return;
        }

        time_left -= Time.deltaTime;
        timer.text = string.Format("{0:0.000}", Mathf.Max(0.0f, time_left));
        if (time_left <= 0.0f)
        {
            Initializer.lives--;
            if (Initializer.lives <= 0)
            {
                SceneManager.LoadScene("_Over");
            }
            else
            {
                SceneManager.LoadScene("Fall");
            }
        }

        Initializer.time_played += Time.deltaTime;
    }

    
}
