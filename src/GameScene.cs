/*
 * Runs the menu overlay on the game view. On enable it resets button scales and, depending on the
 * SDK state, hides or moves the shop and gift buttons. While enabled it listens to
 * GameCtrl.GameStartEvent. When a round starts, GameStart shrinks the menu elements, swaps the
 * record display for the score, hides tjminiCtr and shows a banner when all ads are allowed.
 * Escape asks the SDK to quit, and the open methods hand the collection, shop and gift screens to
 * SceneManager.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GameScene : SceneCtrl
{
    public Transform FingerTran, RecordTran, ScoreTran, TipTran, Btn_Ball, Btn_Share, Btn_Shop, Btn_Gift,tjminiCtr;
    
    public override void CloseScene()
    {
        gameObject.SetActive(false);
    }
    void Awake()
    {
        // An endless yoyo slides the finger hint between its start x and local x 3.16, taking one
        // second each way.
        FingerTran.DOLocalMoveX(3.16f, 1f).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
        Btn_Shop.gameObject.GetComponent<Button>().onClick.AddListener(delegate { OpenShop(); });
        Btn_Gift.gameObject.GetComponent<Button>().onClick.AddListener(delegate { OpenGift(); });
    }
    void OnEnable()
    {
        // Subscribing here and removing the handler in OnDisable stops a hidden menu from reacting
        // to a game start and prevents duplicate handlers after it is re-enabled.
        GameCtrl.GameStartEvent += GameStart;
        Init();
    }
	void OnDisable()
	{
        GameCtrl.GameStartEvent -= GameStart;
	}

    void Init()
    {
        RecordTran.localScale = Vector3.one;
        TipTran.localScale = Vector3.one;
        Btn_Ball.localScale = Vector3.one;
        Btn_Gift.localScale = Vector3.one;
        Btn_Share.localScale = Vector3.one;
        Btn_Shop.localScale = Vector3.one;
        // The score starts hidden; GameStart grows it only after the record has shrunk.
        ScoreTran.localScale = Vector3.zero;
        Btn_Share.localScale = Vector3.zero;
        switch (GameAddSet.sdkState)
        {
            case GameSDKState.Ads:
                tjminiCtr.gameObject.SetActive(true);
                // In the Ads and None states the shop button takes the share button's position and
                // the gift button then copies it, so both end on the share slot while the shop is
                // hidden.
                Btn_Shop.localPosition = Btn_Share.localPosition;
                Btn_Gift.localPosition = Btn_Shop.localPosition;
                Btn_Shop.localScale = Vector3.zero;
                break;
            case GameSDKState.None:
                Btn_Shop.localPosition = Btn_Share.localPosition;
                Btn_Gift.localPosition = Btn_Shop.localPosition;
                Btn_Shop.localScale = Vector3.zero;
                break;
        }
        Btn_Gift.localScale = Vector3.zero;//礼包功能，不符合要求 就关掉
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            TJSDKBase.Instance.QuitGame();
        }
    }

    void GameStart()
    {
        // The score grows only in this completion callback, so the record and the score are never
        // both visible.
        RecordTran.DOScale(Vector3.zero, 0.3f).OnComplete(delegate { 
            ScoreTran.DOScale(Vector3.one * 0.01f, 0.2f); 
        });
        TipTran.DOScale(Vector3.zero, 0.3f);
        Btn_Ball.DOScale(Vector3.zero, 0.3f);
        Btn_Gift.DOScale(Vector3.zero, 0.3f);
        Btn_Share.DOScale(Vector3.zero, 0.3f);
        Btn_Shop.DOScale(Vector3.zero, 0.3f);
        // This is hidden on every start, although Init shows it only in the Ads state.
        tjminiCtr.gameObject.SetActive(false);
        switch (GameAddSet.adsState)
        {            
            case AdsState.All:
                if (TJSDKBase.Instance.IsBannerReady())
                {
                    TJSDKBase.Instance.ShowBanner(null, null);
                }
                break;
        }
    }
    public void OpenCollection()
    {
        SceneManager.instance.OpenScene(SceneManager.SceneName.Collection);
    }
    public void OpenShop()
    {
        SceneManager.instance.OpenScene(SceneManager.SceneName.Shop);
    }
    public void OpenGift()
    {
        SceneManager.instance.OpenScene(SceneManager.SceneName.Gift);
    }
}
