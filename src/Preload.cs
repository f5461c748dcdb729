using UnityEngine;

/// <summary>
/// Carries the music's AudioSource across scenes: the first copy is kept, any later one removed.
/// </summary>
public class Preload : MonoBehaviour
{
    public static GameObject preload;

    private void Awake()
    {
        if (!preload)
        {
            preload = gameObject;
            DontDestroyOnLoad(gameObject);
        }
        else
            Destroy(gameObject);
    }
}
