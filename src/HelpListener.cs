/*
 * Drives the help menu. Each game button stores its matching sprite through HelpScenes.Load, which
 * opens the shared _HelpOther scene where SetBackground displays that sprite, so one scene serves
 * every game's help page. The back button returns to _Menu, and the screen is locked to portrait
 * and kept awake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HelpListener : MonoBehaviour
{

    public Button button_fall, button_tap, button_spell, button_run, button_drive, button_smash, button_back;

    public Sprite sprite_fall, sprite_tap, sprite_spell, sprite_run, sprite_drive, sprite_smash;

    void Start ()
    {
        Screen.orientation = ScreenOrientation.Portrait;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // Listeners are added in Start, so every button field must be assigned in the Inspector or
        // Start throws before the rest are wired.
        button_fall.onClick.AddListener(Fall);
        button_tap.onClick.AddListener(Tap);
        button_spell.onClick.AddListener(Spell);
        button_run.onClick.AddListener(Run);
        button_drive.onClick.AddListener(Drive);
        button_smash.onClick.AddListener(Smash);
        button_back.onClick.AddListener(Back);
    }

    void Fall()
    {
        HelpScenes.Load(sprite_fall);
    }

    void Tap()
    {
        HelpScenes.Load(sprite_tap);
    }

    void Spell()
    {
        HelpScenes.Load(sprite_spell);
    }

    void Run()
    {
        HelpScenes.Load(sprite_run);
    }

    void Drive()
    {
        HelpScenes.Load(sprite_drive);
    }

    void Smash()
    {
        HelpScenes.Load(sprite_smash);
    }

    void Back()
    {
        SceneManager.LoadScene("_Menu");
    }
}
