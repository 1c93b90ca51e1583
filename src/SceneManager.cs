using UnityEngine;

/// <summary>
/// Opens and closes the full screen panels, in the order of SceneName.
/// </summary>
public class SceneManager : MonoBehaviour
{
    public enum SceneName { Game, Collection, Shop, Gift, Revive }

    public static SceneManager instance;
    public SceneCtrl[] Scenes;

    void Awake()
    {
        instance = this;
        // A fresh install owns platform 0, the one in use, before the Collection's items wake.
        if (!PlayerPrefs.HasKey("Platform0"))
            PlayerPrefs.SetInt("Platform0", 1);
    }
    public void OpenScene(SceneName name)
    {
        Scenes[(int)name].OpenScene();
    }
    public void CloseScene(SceneName name)
    {
        Scenes[(int)name].CloseScene();
    }

    /// <summary>
    /// Hides every panel at once and opens the named one, so that its OnEnable sets it up afresh,
    /// then runs then.
    /// </summary>
    public void ChangeTo(SceneName name, System.Action then)
    {
        foreach (SceneCtrl scene in Scenes)
        {
            scene.gameObject.SetActive(false);
        }
        OpenScene(name);
        if (then != null)
            then();
    }
}
