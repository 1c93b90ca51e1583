// Stand-ins, types only, as nothing calls their members: 2D Toolkit's camera and sprite collection,
// and the anti-aliasing component of Unity's Cinematic Effects.
public class tk2dCamera : UnityEngine.MonoBehaviour { }

public class tk2dSpriteCollectionData : UnityEngine.MonoBehaviour { }

namespace UnityStandardAssets.CinematicEffects
{
    public class AntiAliasing : UnityEngine.MonoBehaviour { }
}
