using UnityEngine;

/// <summary>
/// Changes one axis of a position, leaving the others as they are.
/// </summary>
public static class TransformExtension
{
    public static void SetPositionY(this Transform t, float y)
    {
        Vector3 p = t.position;
        p.y = y;
        t.position = p;
    }
    public static void SetPositionZ(this Transform t, float z)
    {
        Vector3 p = t.position;
        p.z = z;
        t.position = p;
    }
    public static void SetLocalPositionY(this Transform t, float y)
    {
        t.localPosition = new Vector3(t.localPosition.x, y, t.localPosition.z);
    }
}
