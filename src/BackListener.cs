/*
 * Keeps the screen in portrait and awake, and sends the back button to the _HelpMain scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BackListener : MonoBehaviour
{

    public Button button_back;

    void Start()
    {
        Screen.orientation = ScreenOrientation.Portrait;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        button_back.onClick.AddListener(Help);
    }

    void Help()
    {
        SceneManager.LoadScene("_HelpMain");
    }
}
