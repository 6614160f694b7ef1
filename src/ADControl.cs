/*
 * Drives ad loading and showing through the serialized example object. A single persistent
 * instance waits for example.Success, then requests splash, interstitial and banner ads in a timed
 * sequence, while a second coroutine requests a reward ad every 3 seconds whenever none is held.
 * The haveRewardAD, haveBannerAD and haveInterAD flags on example are shared state, and this class
 * clears each one after showing its ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

public class ADControl : MonoBehaviour
{
    [SerializeField] private Example example;
    private float time;
    /// <summary>
    /// Set by the first Awake, and later copies destroy themselves, so other scripts such as
    /// button_control reach the surviving instance through it.
    /// </summary>
    public static ADControl Instance;
    Coroutine loader = null;
    private void Awake() 
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }
    private void Start()
    {
        StartCoroutine(LoadIntersAD());
        StartCoroutine(LoadRewardAds());
    }
    void Update()
    {
        time += Time.deltaTime;
        // If no reward ad is held at 300 seconds, the counter keeps growing, so the ad shows on
        // the first frame one becomes available.
        if (time >=300)
        {
            if (example.haveRewardAD)
            {
                time = 0;
                example.ShowRewardAd();
                example.haveRewardAD = false;
            }
        }
    }

    IEnumerator LoadIntersAD()
    {
        while (!example.Success)
        {
            yield return null;
        }
        // time is the counter that Update advances, so the splash ad is requested only if Success
        // arrived within about 3 seconds of start.
        if (time <= 3)
        {
            example.LoadSplashAd();
        }
        example.LoadExpressInterstitialAd();
        yield return new WaitForSecondsRealtime(2);
        example.LoadExpressBannerAd();
        yield return new WaitForSecondsRealtime(3);
        example.ShowExpressBannerAd();
        while (!example.haveBannerAD)
        {
            yield return null;
        }
        example.ShowExpressBannerAd();
        example.haveBannerAD = false;
    }
    IEnumerator LoadRewardAds()
    {
        while (!example.Success)
        {
            yield return null;
        }
        while (true)
        {
            yield return new WaitForSecondsRealtime(3);
            if (!example.haveRewardAD)
            {
                example.LoadRewardAd();
            }
        }      
    }
    public void ShowInnerAD()
    {
        if (example.haveInterAD)
        {
            example.ShowExpressInterstitialAd();
            example.haveInterAD = false;
        }
        else
        {
            // A running loader stops a second one from starting; while it waits, the ad is asked for
            // again, so a load that failed is retried.
            if (loader == null)
            {
                loader = StartCoroutine(LoadAD());
            }
            else
            {
                example.LoadExpressInterstitialAd();
            }
        }
    }
   
   IEnumerator LoadAD()
    {
        example.LoadExpressInterstitialAd();
        while (!example.haveInterAD)
        {
            yield return null;
        }
        example.ShowExpressInterstitialAd();
        example.haveInterAD = false;
        // Clearing the handle lets the next ShowInnerAD start a fresh loader.
        loader = null;
    }
}
