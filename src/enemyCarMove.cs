/*
 * Moves the car along its own up axis at speed units per second.
 */
using UnityEngine;

public class enemyCarMove : MonoBehaviour {

    public float speed = 5.0f;

	void Update () {
        transform.Translate(Vector3.up * speed * Time.deltaTime);
	}
}
