// Stand-in for the TJ ad and payment SDK: every ad is ready and watched to the end, a banner only
// logs, and a payment answers unpaid unless a test's own call sets Paid.
using System;
using UnityEngine;

public class TJSDKBase
{
    public static TJSDKBase Instance = new TJSDKBase();
    public bool Paid;

    public bool IsIncentReady() => true;
    public bool IsBannerReady() => true;
    public void ShowIncent(Action<bool> onClose, Action onFail) => onClose(true);
    public void ShowBanner(Action onShow, Action onFail) => Debug.Log("banner shown");
    public void QuitGame() => Application.Quit();
    public void PayAndroid(string price, string name, string description, Action<bool> onResult) => onResult(Paid);
}
