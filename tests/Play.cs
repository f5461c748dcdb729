using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example afresh for each test, with nothing bought, ads that finish and an Android
/// phone, and reads what it prints.
/// </summary>
public abstract class Play
{
    readonly StringWriter printed = new StringWriter();
    protected Host host;

    protected Play()
    {
        Console.SetOut(printed);
        PlayerPrefs.SetInt("purchased_ads", 0);
        Advertisement.result = ShowResult.Finished;
        UnityPurchasing.approvesPurchases = false;
        Application.platform = RuntimePlatform.Android;
        host = new Host();
    }

    protected string Printed => printed.ToString();

    // The last scene the example printed as it loaded.
    protected string Scene => Printed.Split('\n').Last(line => line.StartsWith("scene ")).Substring(6).Trim();

    protected void Do(params string[] commands)
    {
        foreach (string command in commands)
            host.Run(command);
    }

    // Opens a round as the loop would reach it, and plays its first frame.
    protected void Load(string scene, float difficulty = 1, int lives = 5)
    {
        Initializer.diff_mult = difficulty;
        Initializer.lives = lives;
        SceneManager.LoadScene(scene);
        Do("wait 0.04");
    }

    protected static GameObject Find(string name) => Engine.objects.FirstOrDefault(go => go.name == name);

    protected static List<Vector3> Where(string name) => Engine.objects.Where(go => go.name == name).Select(go => go.transform.position).ToList();

    protected static string Text(string name) => Find(name).GetComponent<Text>().text;
}
