using UnityEngine;

public class carSpawn : MonoBehaviour {

    public GameObject[] cars;
    public float minPos;
    public float maxPos;
    public float delayTimer = 1;
    private float timer;
    private int carNo;
    // Use this for initialization
    void Start () {
        timer = delayTimer;
	}
	
	// Update is called once per frame
	void Update () {
        timer -= Time.deltaTime;

        if (timer <= 0)
        {
            Vector3 instPos = new Vector3(Random.Range(minPos, maxPos), transform.position.y, transform.position.z);
            // The integer upper bound is exclusive, so this picks any entry of cars.
            carNo = Random.Range(0, cars.Length);

            Instantiate(cars[carNo], instPos, transform.rotation);

            timer = delayTimer;
        }
	}
}
