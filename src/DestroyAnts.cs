/*
 * Removes an ant when its collider is clicked or tapped.
 */
using UnityEngine;

public class DestroyAnts : MonoBehaviour {

    private void OnMouseDown()
    {
        Destroy(gameObject);
    }

}
