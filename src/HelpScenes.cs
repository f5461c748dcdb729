/*
 * Carries the chosen help sprite across a scene load in a static field, then opens _HelpOther.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public static class HelpScenes
{
    public static Sprite background = new Sprite();

    public static void Load(Sprite background)
    {
        HelpScenes.background = background;
        SceneManager.LoadScene("_HelpOther");
    }  
}
