/*
 * Runs the tapping round, where a progress slider drains each physics step and each new touch adds
 * 5. Filling it before the timer ends raises the difficulty by 0.01 and moves on to the Spell
 * scene. Timing out costs a life and leads to Spell or, at zero lives, to _Over. Both the time
 * limit and the drain rate come from Initializer.diff_mult.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TapListener : MonoBehaviour
{
    public Image fill, knob;
    public Slider progress;
    public Text difficulty;
    public Text lives;
    public Text timer;
    private float time_left, fall_speed;

    void Start()
    {
        Screen.orientation = ScreenOrientation.Portrait;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        lives.text = "Lives:" + Initializer.lives.ToString();
        difficulty.text = string.Format("{0:0.00}x", Initializer.diff_mult);
        // Higher multipliers shorten the time: 1.0 gives 10 seconds, 1.8 gives 10 / 1.1, about
        // 9.09.
        time_left = 10f / (1f + (Initializer.diff_mult - 1f) / 8f);
        // Drain per fixed step: 1.0 gives 0.02, 1.2 gives 0.02 + 0.05 = 0.07.
        fall_speed = 0.020f + (Initializer.diff_mult - 1f) / 4f;
    }

    void FixedUpdate()
    {
        progress.value -= fall_speed;
    }

    void Update()
    {
        // Taps and the win are read once a frame, however many fixed steps it runs.
        if (Input.touchCount > 0)
        {
            // Only the first touch's Began phase counts, so holding a finger adds nothing after
            // the first frame.
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                progress.value = progress.value + 5f;                 
            }
        }

        // Winning returns before the timer check, so a fill in the final frame never costs a life.
        if (progress.value >= 99.875)
        {
            Initializer.diff_mult += 0.01f;
            SceneManager.LoadScene("Spell");
            return;
        }       

        time_left -= Time.deltaTime;
        timer.text = string.Format("{0:0.000}", Mathf.Max(0, time_left));
        if (time_left <= 0f)
        {
            Initializer.lives -= 1;

            if (Initializer.lives <= 0)
            {
                SceneManager.LoadScene("_Over");
            }
            else
            {
                SceneManager.LoadScene("Spell");
            }
        }

        // Accumulates across rounds; only a reset in AdsManager or Initializer sets it back to 0.
        Initializer.time_played += Time.deltaTime;
           
    }

   
}
