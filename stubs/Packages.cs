// Stand-ins for the packages the scripts use. Vehicle physics (RCC_*): the settings and the components'
// fields the scripts set, nothing is driven. DG.Tweening and HighlightingSystem: the namespaces only.
// Analytics (GoogleAnalyticsV4) and ads (UnityAdsHelper, AdsHandler) are services, not rebuilt: they
// print the screen logged and the ad shown or loaded.
using System;
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public Transform playerCar;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl = true;
}

public class RCC_Settings
{
    public static RCC_Settings instance = new RCC_Settings();
    public bool useAccelerometerForSteering, useSteeringWheelForSteering;
}

public class GoogleAnalyticsV4
{
    public static GoogleAnalyticsV4 instance = new GoogleAnalyticsV4();
    public void LogScreen(string title) => Console.WriteLine("Screen logged: " + title);
}

public static class UnityAdsHelper
{
    public static void ShowAd(string placement) => Console.WriteLine("Ad shown: " + placement);
}

public class AdsHandler
{
    public static AdsHandler Instance = new AdsHandler();
    public void LoadAd() => Console.WriteLine("Ad loaded");
}

namespace DG.Tweening
{
    public static class DOTween { }
}

namespace HighlightingSystem
{
    public class Highlighter { }
}
