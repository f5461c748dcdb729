using UnityEngine;

public class RunToBottom : MonoBehaviour {

    public Transform target;
    public Transform myTransform;
    private Vector2 destination;

    // Use this for initialization
    void Start ()
    {
        // The destination is picked once per ant, so each ant walks a straight line to it.
        destination = new Vector2(Random.Range(-4.6f, 4.8f), -9.78f);
    }
	
	// Update is called once per frame
	void Update ()
    {
        // MoveTowards never overshoots, so the ant stops at the destination, moving at 5 units per
        // second.
        transform.position = Vector2.MoveTowards(new Vector2(transform.position.x, transform.position.y), destination, 5.0f * Time.deltaTime);
    }
}
