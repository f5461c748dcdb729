/*
 * Holds run state in static fields shared across scenes; Start resets them to a fresh run: 5
 * lives, multiplier 1, zero time.
 */
using UnityEngine;

public class Initializer : MonoBehaviour
{
    public static bool extra;
    public static float time_played;
    public static float diff_mult;
    public static int lives;
    
    void Start()
    {
        extra = true;
        time_played = 0;
        diff_mult = 1f;
        lives = 5;
    }
}
