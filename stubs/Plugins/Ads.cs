// Stand-in for the ad plug-in script (SimpleGoogleAdmobScript), the analytics plug-in
// (GoogleAnalyticsV3) and the standard assets' CrossPlatformInputManager. These are scripts of the
// game's own assembly (the ads script raises the game's AdCompletionEventHandler), so Game.csproj
// compiles this folder. Ads show nothing and print the calls; only the stand-in's own
// ReportAdCompleted, which the host's ad command calls, raises AdCompleted.
using System;
using UnityEngine;

public class SimpleGoogleAdmobScript : MonoBehaviour
{
    public static SimpleGoogleAdmobScript Instance;

    public event AdCompletionEventHandler AdCompleted;

    void Awake()
    {
        if (Instance)
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
        Instance = this;
    }

    public void ShowBanner() { print("Ads: banner shown"); }
    public void HideBanner() { print("Ads: banner hidden"); }
    public void LoadInterstitial() { print("Ads: interstitial loaded"); }
    public void ShowInterstitial() { print("Ads: interstitial shown"); }

    /// <summary>The ad network reports that the player watched an ad to its end.</summary>
    public void ReportAdCompleted()
    {
        if (AdCompleted != null) AdCompleted(this, EventArgs.Empty);
    }
}

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public void LogScreen(string title) { print("Analytics: " + title); }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        /// <summary>True for a virtual button the host pressed this frame.</summary>
        public static bool GetButtonDown(string name) { return Input.GetButtonDown(name); }
    }
}
