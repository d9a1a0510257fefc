// Stand-in for the ConsoliAds ad service, not the plug-in itself: it shows no ad and writes the ad asked for
// as an event of the engine stand-in. It compiles with the game's scripts, as the plug-in's scripts do.
using UnityEngine;

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();

    public void ShowAd(AdType type) => Engine.Event("ad " + type);
    public void ShowBanner() => Engine.Event("ad banner");
}
