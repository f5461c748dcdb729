/*
 * Runs a survival round where ants must be kept away from this object. When the on-screen
 * countdown ends, it raises the shared difficulty and loads Tap. An ant entering its trigger costs
 * a life and loads Tap, or the game-over scene when no lives remain.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AntFinish : MonoBehaviour
{

    public Text difficulty;
    public Text lives;
    public Text timer;
    private float time_left;

    // Use this for initialization
    void Start()
    {
        Screen.orientation = ScreenOrientation.Portrait;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        difficulty.text = string.Format("{0:0.00}", Initializer.diff_mult) + "x";
        lives.text = "Lives:" + Initializer.lives.ToString();
        // Survival time grows with difficulty: diff_mult 1.8 gives 10 × (1 + 0.8 / 8) = 11
        // seconds.
        time_left = 10.0f * (1.0f + (Initializer.diff_mult - 1.0f) / 8.0f);
    }

    void Update()
    {
        time_left -= Time.deltaTime;
        timer.text = string.Format("{0:0.000}", Mathf.Max(0.0f, time_left));
        if(time_left <= 0.0f)
        {
            Initializer.diff_mult += 0.01f;
            SceneManager.LoadScene("Tap");
        }

        Initializer.time_played += Time.deltaTime;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Ant")
        {
            Initializer.lives--;
            if (Initializer.lives <= 0)
            {
                SceneManager.LoadScene("_Over");
            }
            else
            {
                SceneManager.LoadScene("Tap");
            }
        }
    }
}
