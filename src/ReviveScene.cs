/*
 * Shows the revive countdown. On enable a coroutine counts from 5 to 0, one step per second with a
 * pulse of the circle, then switches to the game scene with GameCtrl.GameRestartEvent. Revive
 * stops the countdown, raises GameReviveEvent and closes this scene. It does this directly in the
 * Test state, or after a finished rewarded video in the ad states when all ads are allowed.
 * Continue skips the wait and restarts at once. The coroutine is started and stopped by its string
 * name, which the two calls must match.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ReviveScene : SceneCtrl
{
    public Transform CircleTran;
    public Text TimeText;
    int Second = 5;

    void OnEnable()
    {
        StartCoroutine("ReadTime");
    }

    IEnumerator ReadTime()
    {
        Second = 5;
        TimeText.text = Second.ToString();
        // Each pulse goes to 1.1 and back in 0.4 s, which fits inside the one-second wait.
        CircleTran.DOScale(Vector3.one * 1.1f, 0.2f).SetLoops(2, LoopType.Yoyo);
        yield return new WaitForSeconds(1f);
        TimeText.text = (--Second).ToString();
        CircleTran.DOScale(Vector3.one * 1.1f, 0.2f).SetLoops(2, LoopType.Yoyo);
        yield return new WaitForSeconds(1f);
        TimeText.text = (--Second).ToString();
        CircleTran.DOScale(Vector3.one * 1.1f, 0.2f).SetLoops(2, LoopType.Yoyo);
        yield return new WaitForSeconds(1f);
        TimeText.text = (--Second).ToString();
        CircleTran.DOScale(Vector3.one * 1.1f, 0.2f).SetLoops(2, LoopType.Yoyo);
        yield return new WaitForSeconds(1f);
        TimeText.text = (--Second).ToString();
        CircleTran.DOScale(Vector3.one * 1.1f, 0.2f).SetLoops(2, LoopType.Yoyo);
        yield return new WaitForSeconds(1f);
        // The digits shown run 5, 4, 3, 2, 1, 0 over five seconds, and the scene changes right
        // after 0 appears.
        TimeText.text = (--Second).ToString();
        SceneManager.instance.ChangeTo(SceneManager.SceneName.Game, GameCtrl.GameRestartEvent);
    }


    /// <summary>
    /// 免费选项复活
    /// </summary>
    public void Revive()
    {
        switch (GameAddSet.sdkState)
        {
            case GameSDKState.Ads:
            case GameSDKState.PayAndAds:
                switch (GameAddSet.adsState)
                {
                    case AdsState.All:
                        // When no video is ready nothing happens, and the countdown keeps running.
                        if (TJSDKBase.Instance.IsIncentReady())
                        {
                            TJSDKBase.Instance.ShowIncent(b =>
                            {
                                // Only a finished view revives; otherwise the countdown continues
                                // to its end.
                                if (b)
                                {
                                    StopCoroutine("ReadTime");
                                    GameCtrl.GameReviveEvent();
                                    SceneManager.instance.CloseScene(SceneManager.SceneName.Revive);
                                }
                            }, null);
                        }
                        break;
                }
                break;
            // Test state revives without a video; the None and Pay states fall through and do
            // nothing.
            case GameSDKState.Test:
                StopCoroutine("ReadTime");
                GameCtrl.GameReviveEvent();
                SceneManager.instance.CloseScene(SceneManager.SceneName.Revive);
                break;
        }
        
    }
    public void Continue()
    {
        Debug.Log("Continue");  
        StopCoroutine("ReadTime");
        SceneManager.instance.ChangeTo(SceneManager.SceneName.Game, GameCtrl.GameRestartEvent);
    }
}
