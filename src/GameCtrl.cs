using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The run: lays the floors, checks each landing, keeps the score and the speed.
/// </summary>
public class GameCtrl : MonoBehaviour
{
    public static GameCtrl instance;
    public static PlayerCtrl Player;
    public static System.Action GameStartEvent, GameOverEvent, GameReviveEvent, GameRestartEvent;
    public static bool Bo_GameStart;
    public static float Speed, Distance = 5f, OneFloorTime;
    public static int Score;
    public static Floor CurrentFloor;
    /// <summary>
    /// The floors ahead; FloorList[0] is the next one to land on.
    /// </summary>
    public static List<Floor> FloorList = new List<Floor>();

    public Material FloorMaterial;
    public Text ScoreText;

    void Awake()
    {
        instance = this;
        Bo_GameStart = false;
        SetScore(0);
        FloorList = new List<Floor>();
        LayFloors();
    }
    void OnEnable()
    {
        GameStartEvent += GameStart;
        GameRestartEvent += GameRestart;
    }
    void OnDisable()
    {
        GameStartEvent -= GameStart;
        GameRestartEvent -= GameRestart;
    }

    void GameStart()
    {
        Bo_GameStart = true;
    }
    void GameRestart()
    {
        SetScore(0);
        LayFloors();
        Player.GameRevive();
    }

    /// <summary>
    /// A few straight floors, then random ones; the ball stands on the first.
    /// </summary>
    void LayFloors()
    {
        Floor[] floors = FloorList.ToArray();
        FloorList.Clear();
        for (int i = 0; i < 8; i++)
        {
            Floor floor = i < floors.Length ? floors[i] : new GameObject("Floor").AddComponent<Floor>();
            floor.Recovery(i >= 3);
        }
        CurrentFloor = FloorList[0];
    }

    static void SetScore(int score)
    {
        Score = score;
        CheckSpeed();
        instance.ScoreText.text = score.ToString();
    }

    /// <summary>
    /// Two units faster every ten points, up to twice the starting speed; one bounce lasts one
    /// floor time.
    /// </summary>
    public static void CheckSpeed()
    {
        Speed = Mathf.Clamp(10f + Score / 10 * 2f, 10f, 20f);
        OneFloorTime = Distance / Speed;
    }

    /// <summary>
    /// Called at each landing: on the floor the score rises, beside it the run is over and the
    /// Revive panel opens a second later.
    /// </summary>
    public static void GameTouchFloor()
    {
        CurrentFloor = FloorList[0];
        if (Mathf.Abs(CurrentFloor.transform.position.x - Player.transform.position.x) <= CurrentFloor._Scale / 2)
        {
            SetScore(Score + 1);
            return;
        }
        Bo_GameStart = false;
        GameOverEvent();
        instance.StartCoroutine(instance.OpenRevive());
    }
    IEnumerator OpenRevive()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.instance.OpenScene(SceneManager.SceneName.Revive);
    }
}
