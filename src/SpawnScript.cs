/*
 * Spawns a random prefab here, then uses Invoke to reschedule Spawn after a random delay between
 * spawnMin and spawnMax, forming a chain.
 */
using UnityEngine;

public class SpawnScript : MonoBehaviour {

    public GameObject[] obj;
    public float spawnMin = 1f;
    public float spawnMax = 2f;

    void Start()
    {
        Spawn();
    }

     void Spawn()
    {
        Instantiate(obj[Random.Range(0, obj.GetLength(0))], transform.position, Quaternion.identity);

        Invoke("Spawn", Random.Range(spawnMin, spawnMax));

    }

}
