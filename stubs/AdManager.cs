// Stand-in for the ad network's manager: each call writes which ad would show.
using UnityEngine;

public class AdManager
{
    public static readonly AdManager Instance = new AdManager();

    public void ShowBanner() { Engine.Out.WriteLine("ad: banner"); }
    public void ShowInterstial() { Engine.Out.WriteLine("ad: interstitial"); }
    public void Showvideo() { Engine.Out.WriteLine("ad: video"); }
}
