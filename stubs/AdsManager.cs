// Stand-in for the ads service. It shows no ad and takes no money: it writes one line saying that
// an interstitial would show.
using System;

/// <summary>
/// The ads service, reached through Instance.
/// </summary>
public class AdsManager
{
    public static AdsManager Instance { get; } = new AdsManager();

    /// <summary>
    /// Says that a full-screen ad would show here.
    /// </summary>
    public void ShowInterstitial()
    {
        Console.WriteLine("ads: an interstitial would show here");
    }
}
