using System;
using UnityEngine;
using UnityEngine.Advertisements;

    [Serializable]
    public enum AdCategory
    {
        Banner,
        Interstitial
    }

    // Ad trigger type
    [Serializable]
    public enum AdTriggerType
    {
        // Show AD on click
        Click,
        // Show AD on object enable
        OnEnable
    }

    /// <summary>
    /// These values are passed to ConsoliAds.Instance.ShowAd. gamecontroler uses
    /// LevelFailedComplete for both game over and level clear.
    /// </summary>
    [Serializable]
    public enum AdType
    {
        // Type of AD
        // Menu AD
        Menu,
        // Level screen AD
        LevelScreen,
        // Pause AD
        OnPause,
        // Failed/Complete AD
        LevelFailedComplete,
        // Exit game    AD
        ExitGame,
        // Show banner at the bottom of screen
        ShowBanner,
        // Hide banner
        HideBanner
    }
