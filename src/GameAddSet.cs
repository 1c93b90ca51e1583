/// <summary>
/// This build's setting: shop and ads both on.
/// </summary>
public static class GameAddSet
{
    public static GameSDKState sdkState = GameSDKState.PayAndAds;
    public static AdsState adsState = AdsState.All;
}
