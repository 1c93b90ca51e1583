/*
 * Drives the collection screen, which has two toggled pages, one for skins and one for platforms,
 * and fades in and out through the CanvasGroup provided by SceneCtrl. Item entries call
 * CheckSkinChoose or CheckPlatformChoose to move a single marker under the chosen item. GoldTip
 * pulses the gold icon when an item costs more than the player has. A rewarded video button grants
 * 15 gold per view, up to five views counted in GameManager.ADTimes and saved to PlayerPrefs. The
 * button is hidden in the non-ad SDK states or once that count is reached.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CollectionScene : SceneCtrl
{
    /// <summary>
    /// Set in Awake so UIPlatform entries can reach this screen without holding a reference; the
    /// last instance to wake is the one stored.
    /// </summary>
    public static CollectionScene instance;
    public Text[] ToggleText;
    public GameObject[] Page;
    public Transform SkinChoose, PlatformChoose, GoldIcon;

    public Transform watchAdGo;
    void Awake()
    {
        instance = this;
        Page[0].SetActive(true);
    }
    public override void OpenScene()
    {
        // Kills any fade still running, so a close that is still fading can't deactivate the
        // object after this reopen.
        CG.DOKill();
        CG.alpha = 0f;
        gameObject.SetActive(true);
        CG.DOFade(1f, 0.2f).SetUpdate(true).SetEase(Ease.Linear).OnComplete(delegate {
            // Once the screen is fully opaque, the first scene in SceneManager is moved up to y
            // 20; CloseScene puts it back at 0.
            SceneManager.instance.Scenes[0].transform.SetPositionY(20f);
        });
        switch (GameAddSet.sdkState)
        {
            case GameSDKState.None:
            case GameSDKState.Pay:
            case GameSDKState.Test:
                watchAdGo.gameObject.SetActive(false);
                break;
        }
        // This check runs after the SDK switch, so the button stays hidden when either condition
        // holds.
        if (GameManager.ADTimes >= 5)
            watchAdGo.gameObject.SetActive(false);
    }
    public override void CloseScene()
    {
        SceneManager.instance.Scenes[0].transform.SetPositionY(0);
        CG.DOFade(0, 0.2f).SetUpdate(true).SetEase(Ease.Linear).OnComplete(delegate
        {
            gameObject.SetActive(false);
        });
    }

    public void GoldTip()
    {
        GoldIcon.DOKill();
        // A yoyo with 4 loops scales from 1 to 1.2 and back twice and ends at normal size after
        // 0.6 seconds.
        GoldIcon.DOScale(Vector3.one * 1.2f, 0.15f).ChangeStartValue(Vector3.one).SetLoops(4, LoopType.Yoyo);
    }

    public void CheckSkinChoose(Transform _t)
    {
        // Reparenting makes the one marker follow the chosen item, and last sibling draws it above
        // that item's other children.
        SkinChoose.SetParent(_t);
        SkinChoose.SetAsLastSibling();
        SkinChoose.localPosition = new Vector3(0.4f, -0.4f, 0);
    }

    public void CheckPlatformChoose(Transform _t)
    {
        PlatformChoose.SetParent(_t);
        PlatformChoose.SetAsLastSibling();
        PlatformChoose.localPosition = new Vector3(0.4f, -0.4f, 0);
    }

    public void Toggle_Skin(bool ison)
    {
        // Green marks the active tab and dark grey the inactive one, while the matching page is
        // shown or hidden.
        ToggleText[0].color = ison ? new Color32(0, 170, 0, 255) : new Color32(50, 50, 50, 255);
        Page[0].SetActive(ison);
    }
    public void Toggle_Platform(bool ison)
    {
        ToggleText[1].color = ison ? new Color32(0, 170, 0, 255) : new Color32(50, 50, 50, 255);
        Page[1].SetActive(ison);
    }
    public void Close()
    {
        SceneManager.instance.CloseScene(SceneManager.SceneName.Collection);
    }



    /// <summary>
    /// 无视广告开关，视频金币激励视频
    /// </summary>
    public void WatchAd()
    {
        switch (GameAddSet.sdkState)
        {
            case GameSDKState.None:
            case GameSDKState.Pay:
            case GameSDKState.Test:
                break;
            default:
                // The cap is checked again here because the button is hidden only inside the
                // callback, after a view completes.
                if (TJSDKBase.Instance.IsIncentReady() && GameManager.ADTimes < 5)
                {
                    TJSDKBase.Instance.ShowIncent(b =>
                    {
                        // Gold and the counter change only when the callback reports a finished
                        // view.
                        if (b)
                        {
                            GameManager.ADTimes++;
                            PlayerPrefs.SetInt("ADTimes", GameManager.ADTimes);
                            GameManager.Gold += 15;
                            if (GameManager.ADTimes >= 5)
                                watchAdGo.gameObject.SetActive(false);
                        }
                    }, null);
                }
                break;
        }
    }
}
