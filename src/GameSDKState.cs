/// <summary>
/// Which of the shop and the ads this build offers; Test gives coins and revives for free.
/// </summary>
public enum GameSDKState
{
    None,
    Pay,
    Ads,
    PayAndAds,
    Test
}
