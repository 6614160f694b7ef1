// A stand-in for the ad SDK's script: it fetches nothing, an ad asked for is ready the next frame,
// and each ad shown is printed.
using System;
using UnityEngine;

public class Example : MonoBehaviour
{
    public bool Success, haveRewardAD, haveBannerAD, haveInterAD;
    Action callbacks;

    void Start() => Success = true;
    void Update() { callbacks?.Invoke(); callbacks = null; }

    public void LoadSplashAd() => Debug.Log("ad: splash");
    public void LoadRewardAd() => callbacks += () => haveRewardAD = true;
    public void LoadExpressBannerAd() => callbacks += () => haveBannerAD = true;
    public void LoadExpressInterstitialAd() => callbacks += () => haveInterAD = true;
    public void ShowRewardAd() => Debug.Log("ad: reward");
    public void ShowExpressBannerAd() => Debug.Log("ad: banner");
    public void ShowExpressInterstitialAd() => Debug.Log("ad: interstitial");
}
