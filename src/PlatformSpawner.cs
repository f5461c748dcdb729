/*
 * Fills the area once at start with a column of randomly chosen platform prefabs, using more
 * platforms as difficulty rises.
 */
using UnityEngine;

public class PlatformSpawner : MonoBehaviour {

    GameObject platform;
    public GameObject[] prefabs;
    public Transform spawnlimit;
    float spawnlimit_height;
    float platform_height;
    float platform_spacing;
    int platform_number;

    // Use this for initialization
    void Start ()
    {
        spawnlimit_height = spawnlimit.transform.position.y;
        // Up to 1.25 gives 3 platforms, up to 1.75 gives 4, and anything above gives 5.
        if(Initializer.diff_mult <= 1.25f)
        {
            platform_number = 3;
        }else if(Initializer.diff_mult <= 1.75f)
        {
            platform_number = 4;
        }else
        {
            platform_number = 5;
        }
        platform_spacing = spawnlimit_height / platform_number;

        for (int i = 0; i < platform_number; i++)
        {

            platform = Instantiate(prefabs[Random.Range(0, prefabs.Length)]);
            // With the limit at y = 9 and 3 platforms, spacing is 3 and platforms sit at y = 9, 6
            // and 3, each keeping its prefab's x.
            platform.transform.position = new Vector3(platform.transform.position.x, spawnlimit_height-i*platform_spacing);
        }
    }


}
