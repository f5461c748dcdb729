/*
 * Sets landscape orientation, keeps the screen awake and makes the camera follow the player
 * sideways.
 */
using UnityEngine;

public class CameraRunnerScript : MonoBehaviour {
    public Transform player;

    private void Start()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    // Update is called once per frame
    void Update () {
        
		if(player != null)
        {
            // Height and depth stay fixed, and the player stays 6 units left of the camera centre.
            transform.position = new Vector3(player.position.x + 6, 0, -10);
        }

	}
}
