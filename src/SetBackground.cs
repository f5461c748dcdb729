/*
 * Shows the help sprite saved by HelpScenes.Load on this object's SpriteRenderer.
 */
using UnityEngine;

public class SetBackground : MonoBehaviour {
    void Start ()
    {
        GetComponent<SpriteRenderer>().sprite = HelpScenes.background;
	}
}
