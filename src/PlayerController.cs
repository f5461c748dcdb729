/*
 * Steers by device tilt: each physics step pushes the body sideways by the accelerometer's x
 * reading times speed.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

    public float speed;
    float movement;
    private Vector3 movementV3;

    private void Start()
    {
        Screen.orientation = ScreenOrientation.PortraitUpsideDown;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    void FixedUpdate()
    {
        movement = Input.acceleration.x;
        movementV3 = new Vector3(movement, 0.0f, 0.0f);

        this.GetComponent<Rigidbody2D>().AddForce(movementV3 * speed );
    }
}
