/*
 * Runs the main menu, wiring buttons to load the game, shop and help scenes, open the store rating
 * page and toggle music. The sound button's current sprite is the only record of the on/off state.
 * The music is the AudioSource on Preload.preload, which is paused rather than stopped so it
 * resumes where it left off.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuListener : MonoBehaviour
{
    public Button help_button, start_button, shop_button, rate_button, sound_button;
    public Sprite on_sound, off_sound;

    void Start ()
    {
        Screen.orientation = ScreenOrientation.Portrait;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        help_button.onClick.AddListener(Help);
        start_button.onClick.AddListener(Begin);
        shop_button.onClick.AddListener(Shop);
        rate_button.onClick.AddListener(Rate);
        sound_button.onClick.AddListener(Sound);

    }

    void Begin()
    {
        SceneManager.LoadScene("Tap");
    }

    void Shop()
    {
        SceneManager.LoadScene("_Shop");
    }

    void Help()
    {
        SceneManager.LoadScene("_HelpMain");
    }

    void Rate()
    {
        Application.OpenURL("market://details?id=com.example.minigamerush");
    }

    void Sound()
    {
        // Any sprite other than on_sound counts as off, so a press switches to on unless the
        // button currently shows on_sound.
        if (sound_button.image.sprite == on_sound)
        {
            sound_button.image.sprite = off_sound;
            Preload.preload.GetComponent<AudioSource>().Pause();
        }
        else
        {
            sound_button.image.sprite = on_sound;
            Preload.preload.GetComponent<AudioSource>().Play();
        }

    }

}
