/// <summary>
/// An on-or-off choice of ads; GameAddSet sets All for this build.
/// </summary>
public enum AdsState
{
    None,
    All
}
