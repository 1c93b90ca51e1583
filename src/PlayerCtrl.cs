/*
 * Moves the player ball with steady forward motion on z, sideways steering from a pointer drag,
 * and a looping hop from floor to floor. The first touch raises GameCtrl.GameStartEvent and starts
 * the Jump chain, which calls GameCtrl.GameTouchFloor on each landing and then hops again. While
 * enabled it listens for game over and for revive. On game over the ball either drops off the side
 * or explodes; on revive it is placed back above the first floor. The skin sits under _player,
 * which carries the hop and spin tweens, while this transform carries the world position.
 */
using DG.Tweening;
using UnityEngine;

public class PlayerCtrl : MonoBehaviour
{
    public tk2dCamera GameCamera;
    public ParticleSystem ExplodeEF;
    public Transform _player;
    public GameObject[] Skin_Pref;

    float StartPlayerX;
    float StartTouchX;
    float TargetX;


    bool Bo_Drop = false, Bo_Die = false;
    GameObject CurrentSkin;


    bool Bo_PointDown;
    void Awake()
    {
        // Registered in Awake so GameCtrl holds the player before any Start method runs.
        GameCtrl.Player = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        CheckSkin();
    }

    void OnEnable()
    {
        GameCtrl.GameOverEvent += GameOver;
        GameCtrl.GameReviveEvent += GameRevive;
        if (CurrentSkin != null)
        {
            CurrentSkin.SetActive(true);
        }
    }
    void OnDisable()
    {
        GameCtrl.GameOverEvent -= GameOver;
        GameCtrl.GameReviveEvent -= GameRevive;
    }
    void FixedUpdate()
    {
        if (GameCtrl.Bo_GameStart)
        {
            if (Bo_PointDown)
            {
                // Offset from the current x to where the drag points, with 60 screen pixels per
                // world unit, as in DragUpdate.
                TargetX = StartPlayerX + (Input.mousePosition.x - StartTouchX) / 60f - transform.position.x;
            }
            // TargetX is the remaining sideways gap, so multiplying it by 20 gives a speed that
            // shrinks as the ball nears the drag point. For example, a gap of 0.5 with a 0.02 s
            // physics step moves 0.5 × 20 × 0.02 = 0.2 units this step.
            transform.Translate(new Vector3(TargetX * 20f, 0, GameCtrl.Speed) * Time.deltaTime);
        }
    }


    void GameOver()
    {
        Bo_Die = true;
        _player.DOKill();
        // A ball further from the current floor's centre x than _Scale missed the floor and falls
        // instead of exploding.
        if (Mathf.Abs(GameCtrl.CurrentFloor.transform.position.x - transform.position.x) > GameCtrl.CurrentFloor._Scale)
        {
            float t = GameCtrl.OneFloorTime * 3;
            // The ball drops to y −15 while still travelling one Distance forward, over three
            // floor times.
            transform.DOMove(new Vector3(transform.position.x, -15f, transform.position.z + GameCtrl.Distance), t).SetEase(Ease.OutCubic);
        }
        else
        {
            // The explosion takes the floor material's colour, and the skin is hidden so only the
            // particles remain.
            ExplodeEF.startColor = GameCtrl.instance.FloorMaterial.color;
            CurrentSkin.SetActive(false);
            ExplodeEF.Play();
        }
    }

    public void GameRevive()
    {
        CurrentSkin.SetActive(true);
        transform.DOKill();
        Vector3 _pos = GameCtrl.FloorList[0].transform.position;
        // The new y is the first floor's y plus 10.5 times that floor's _Height.
        _pos.y += 10.5f * GameCtrl.FloorList[0]._Height;
        _player.transform.localPosition = Vector3.zero;
        _player.transform.eulerAngles = Vector3.zero;
        transform.position = _pos;
        // Bo_Die stays true until this scale-in ends, so PointDown is ignored for the 0.5 s of
        // delay plus animation.
        transform.DOScale(Vector3.one, 0.2f).ChangeStartValue(Vector3.zero).SetDelay(0.3f).SetEase(Ease.OutBack).OnComplete(delegate {
            Bo_Die = false;
        });
    }

    public void CheckSkin()
    {
        if (CurrentSkin != null)
        {
            Destroy(CurrentSkin);
        }
        // GameManager.SkinID indexes Skin_Pref directly, so it must fall within that array.
        CurrentSkin = Instantiate(Skin_Pref[GameManager.SkinID], _player.position, Quaternion.identity, _player);
        CurrentSkin.transform.SetLocalPositionY(-0.5f);
    }
    public void PointDown()
    {
        if (Bo_Die)
            return;
        Bo_PointDown = true;
        if (!GameCtrl.Bo_GameStart)
        {
            // Jump returns at once unless GameCtrl.Bo_GameStart is true after this event, so the
            // hop chain depends on the event's handlers.
            GameCtrl.GameStartEvent();
            transform.DOMoveZ(transform.position.z + GameCtrl.Distance, GameCtrl.OneFloorTime).SetEase(Ease.Linear);
            Jump();
        }
        // This is the drag baseline: the later pointer x minus this value, divided by 60, is the
        // world offset from StartPlayerX.
        StartTouchX = Input.mousePosition.x;
        StartPlayerX = transform.position.x;
    }

    void Jump()
    {
        if (!GameCtrl.Bo_GameStart)
            return;
        GameCtrl.CheckSpeed();
        // The hop rises 1.2 units in half a floor time and the yoyo brings it back, so each full
        // hop lasts OneFloorTime.
        _player.DOLocalMoveY(1.2f, GameCtrl.OneFloorTime * 0.5f).SetEase(Ease.OutQuart).SetLoops(2, LoopType.Yoyo)
        .OnStart(() =>
        {
            // At the start of each hop the ball snaps to the current floor's z, and Recovery(true)
            // is called on that floor.
            transform.SetPositionZ(GameCtrl.CurrentFloor.transform.position.z);
            GameCtrl.CurrentFloor.Recovery(true);
            // The resting height is 10 × the first floor's _Height − 9.5; with _Height 1 that is
            // 0.5. A ball below it rises during the upward half.
            float _offset = (10 * GameCtrl.FloorList[0]._Height - 9.5f) - transform.position.y;
            if (_offset > 0)
            {
                transform.DOMoveY(transform.position.y + _offset, GameCtrl.OneFloorTime * 0.5f).SetEase(Ease.OutCubic);
            }
            
        })
        .OnStepComplete(() =>
        {
            // At the top of the hop, a ball above the resting height descends to it during the
            // downward half.
            float _offset = (10 * GameCtrl.FloorList[0]._Height - 9.5f) - transform.position.y;
            if (_offset < 0)
            {
                transform.DOMoveY(transform.position.y + _offset, GameCtrl.OneFloorTime * 0.5f).SetEase(Ease.Linear);
            }
        }).OnComplete(() =>
        {
            // Each landing reports to GameCtrl and starts the next hop. The chain ends when Jump
            // finds the game not started, or when GameOver kills the _player tweens before this
            // callback runs.
            GameCtrl.GameTouchFloor();
            Jump();
        });
    }
    public void ChangeSpeed()
    {
    }
    public void DragUpdate()
    {
        TargetX = StartPlayerX + (Input.mousePosition.x - StartTouchX) / 60f - transform.position.x;
    }
    public void PointUp()
    {
        Bo_PointDown = false;
        // Clearing the gap on release stops the sideways drift in FixedUpdate.
        TargetX = 0f;
    }
    public void ScorePointAnim()
    {
        // Spins one full turn about y over one floor time; ColorPointAnim does the same about x.
        _player.DORotate(new Vector3(0f, 360f, 0f), GameCtrl.OneFloorTime, RotateMode.FastBeyond360).ChangeStartValue(Vector3.zero);
    }
    public void ColorPointAnim()
    {
        _player.DORotate(new Vector3(360f, 0, 0f), GameCtrl.OneFloorTime, RotateMode.FastBeyond360).ChangeStartValue(Vector3.zero);
    }
}
