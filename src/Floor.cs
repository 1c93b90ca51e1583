using UnityEngine;

/// <summary>
/// One floor of the track: it stands on y -10 and its top is at y = 10 * _Height - 10, so the ball
/// rests on it at 10 * _Height - 9.5.
/// </summary>
public class Floor : MonoBehaviour
{
    public float _Height = 1f;
    public float _Scale = 2f;

    /// <summary>
    /// Lays the floor GameCtrl.Distance beyond the last one and puts it at the end of
    /// GameCtrl.FloorList: with random at a random x within the lane and a random level, else
    /// straight ahead at level 1.
    /// </summary>
    public void Recovery(bool random)
    {
        GameCtrl.FloorList.Remove(this);
        float z = 0;
        if (GameCtrl.FloorList.Count > 0)
            z = GameCtrl.FloorList[GameCtrl.FloorList.Count - 1].transform.position.z + GameCtrl.Distance;
        _Height = random ? Random.Range(1f, 1.3f) : 1f;
        transform.position = new Vector3(random ? Random.Range(-3f, 3f) : 0, -10f, z);
        GameCtrl.FloorList.Add(this);
    }
}
