/*
 * Spawns an ant at a random point roughly every spawnRate seconds.
 */
using UnityEngine;

public class SpawnAnt : MonoBehaviour {

    public GameObject ant;
    public float spawnRate;

    private float randX;
    private float randY;
    private Vector2 spawnPoint;

    private float nextSpawn;
    // Use this for initialization
    void Start ()
    {

    }
	
	// Update is called once per frame
	void Update ()
    {
        // nextSpawn starts at zero, so the first ant appears as soon as Time.time passes zero, and
        // later ones wait spawnRate.
        if(Time.time > nextSpawn)
        {
            nextSpawn = Time.time + spawnRate;


            randX = Random.Range(-4.5f, 4.8f);
            randY = Random.Range(-1f, 8.8f);
            spawnPoint = new Vector2(randX, randY);

            Instantiate(ant, spawnPoint, Quaternion.identity);


        }
    }
}
