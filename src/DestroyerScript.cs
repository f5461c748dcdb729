/*
 * Runs a timed round that also acts as a trigger zone. Surviving the countdown raises difficulty
 * and reloads Drive. A Player entering costs a life, and every object that enters is destroyed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DestroyerScript : MonoBehaviour {

    public Text difficulty;
    public Text lives;
    public Text timer;
    private float time_left;

    // Use this for initialization
    void Start()
    {
        difficulty.text = string.Format("{0:0.00}", Initializer.diff_mult) + "x";
        lives.text = "Lives:" + Initializer.lives.ToString();
        // Time allowed grows with difficulty: diff_mult 1.4 gives 10 × 1.05 = 10.5 seconds.
        time_left = 10.0f * (1.0f + (Initializer.diff_mult - 1.0f) / 8.0f);
    }

    void Update()
    {
        time_left -= Time.deltaTime;
        timer.text = string.Format("{0:0.000}", Mathf.Max(0.0f, time_left));
        if (time_left <= 0.0f)
        {
            Initializer.diff_mult += 0.01f;
            SceneManager.LoadScene("Drive");
        }

        Initializer.time_played += Time.deltaTime;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            Initializer.lives--;
            if (Initializer.lives <= 0)
            {
                SceneManager.LoadScene("_Over");
            }
            else
            {
                SceneManager.LoadScene("Drive");
            }
        }

        // When the collider sits under a parent, the parent is destroyed, so the whole object
        // goes, not just one child.
        if (collision.gameObject.transform.parent)
        {
            Destroy(collision.gameObject.transform.parent.gameObject);
        }
        else
        {
            Destroy(collision.gameObject); 
        }
        
    }

    

}
