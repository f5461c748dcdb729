/*
 * Shows Unity Ads between runs and decides which scene comes next. It resets or adjusts the run
 * state held in Initializer's static fields. One instance survives scene loads, and later copies
 * destroy themselves. Ads are skipped when the remove-ads flag that Purchaser writes to
 * PlayerPrefs is set. Each show passes a result callback that changes the scene once the ad
 * closes, so on that path the scene changes only after the ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class AdsManager : MonoBehaviour
{
    public static AdsManager instance;

    [SerializeField] private bool testMode = false;
    /// <summary>
    /// True only once Purchaser.ProcessPurchase has stored 1 under this key; a missing key reads as
    /// 0, so ads play by default.
    /// </summary>
    public bool purchasedRemoveAd => PlayerPrefs.GetInt("purchased_ads") == 1;

    [SerializeField] private string androidGameId = "YOUR_ANDROID_GAME_ID";
    [SerializeField] private string iosGameId = "YOUR_IOS_GAME_ID";

    private void Awake()
    {
        // The first instance keeps itself across scene loads; any later copy, such as one placed
        // in a reloaded scene, is destroyed so only one handles ads.
        if (!instance)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
            Destroy(gameObject);
    }

    void Start()
    {
        // Initializes with the Android game ID; isInitialized logged below may still be false
        // because initialization completes asynchronously.
        if (Advertisement.isSupported && !Advertisement.isInitialized)
            Advertisement.Initialize(androidGameId, testMode);
        
        
        Debug.Log("Unity Ads initialized: " + Advertisement.isInitialized);
        Debug.Log("Unity Ads is supported: " + Advertisement.isSupported);
    }

    void Update()
    {
        
    }

    // Rewarded Video Ad sets 'lives' to 1 when watched to the end

    public void PlayRewardedAd()
    {
        Initializer.extra = false;

        // If no ad is ready nothing happens: no callback runs and the scene stays as it is.
        if (Advertisement.IsReady())
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleRewardedAdResult;
            Advertisement.Show ("rewardedVideo", options);
        }
    }

    // Video Ad

    public void PlayAd()
    {
        Initializer.extra = true;
        
        // With ads removed or none ready, the run is reset at once; otherwise HandleAdResult does
        // the same reset after the ad closes, whatever its result.
        if (!purchasedRemoveAd && Advertisement.IsReady())
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleAdResult;
            // A null placement ID shows the project's default placement.
            Advertisement.Show (null, options);
        }
        else
        {
            Initializer.lives = 5;
            Initializer.time_played = 0;
            Initializer.diff_mult = 1f;
            SceneManager.LoadScene("Tap");
        }
    }

    public void PlayAdStartOver()
    {
        Initializer.extra = true;

        // Every path ends in _Menu; the ad only delays it.
        if (!purchasedRemoveAd && Advertisement.IsReady())
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleAdResultStartOver;
            Advertisement.Show(null, options);
        }
        else
        {
            SceneManager.LoadScene("_Menu");
        }
    }

    /// <summary>
    /// Gives the PlayAd outcome without showing an ad: a fresh run of 5 lives, zero time and
    /// multiplier 1 in the Tap scene.
    /// </summary>
    public void RemoveAds()
    {

        Initializer.lives = 5;
        Initializer.time_played = 0;
        Initializer.diff_mult = 1f;
        SceneManager.LoadScene("Tap");
    }

    public void RemoveAdsStartOver()
    {
        SceneManager.LoadScene("_Menu");
    }

  
    private void HandleAdResult (ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Failed:
                Initializer.lives = 5;
                Initializer.time_played = 0;
                Initializer.diff_mult = 1f;
                SceneManager.LoadScene("Tap");
                break;
            case ShowResult.Skipped:
                Initializer.lives = 5;
                Initializer.time_played = 0;
                Initializer.diff_mult = 1f;
                SceneManager.LoadScene("Tap");
                break;
            case ShowResult.Finished:
                Initializer.lives = 5;
                Initializer.time_played = 0;
                Initializer.diff_mult = 1f;
                SceneManager.LoadScene("Tap");
                break;
        }
    }

    /// <summary>
    /// Skipped and failed views only log, leaving the player on the current scene with lives
    /// unchanged.
    /// </summary>
    private void HandleRewardedAdResult (ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Initializer.lives = 1;
                SceneManager.LoadScene("Tap");
                break;
            case ShowResult.Skipped:
                Debug.Log("Skipped the Ad");
                break;
            case ShowResult.Failed:
                Debug.Log("Failed to launch the ad");
                break;
        }
    }

    private void HandleAdResultStartOver(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Failed:
                SceneManager.LoadScene("_Menu");
                break;
            case ShowResult.Skipped:
                SceneManager.LoadScene("_Menu");
                break;
            case ShowResult.Finished:
                SceneManager.LoadScene("_Menu");
                break;
        }
    }

    /// <summary>
    /// Freezes game time and audio while an ad is showing, then resumes; a saved time scale of 0 is
    /// restored as 1 so the game does not stay frozen.
    /// </summary>
    IEnumerator WaitForAdEditor()
    {
        float currentTimescale = Time.timeScale;
        Time.timeScale = 0f;
        AudioListener.pause = true;

        // Waits one frame so the ad can start before isShowing is checked.
        yield return null;

        while (Advertisement.isShowing)
            yield return null;

        AudioListener.pause = false;

        if (currentTimescale > 0f)
            Time.timeScale = currentTimescale;
        else
            Time.timeScale = 1f;
    }
}
