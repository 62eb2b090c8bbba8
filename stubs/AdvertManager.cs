// The ad-service stand-in: the ad network is not rebuilt here, so no ad is shown; each request is
// printed with the saved InterstitialCounter.
using System;
using UnityEngine;

public class AdvertManager : MonoBehaviour
{
    public void ShowInterstitial()
    {
        Console.WriteLine("ad: interstitial asked for (InterstitialCounter " + PlayerPrefs.GetInt("InterstitialCounter") + "), none shown");
    }
}
