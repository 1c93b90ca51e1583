/*
 * Sells four gold packs worth 6, 60, 100 and 200 gold. Each Buy method adds its gold immediately
 * in the Test state. In any other state it requests an Android payment through TJSDKBase and adds
 * the same amount only when the callback reports success.
 */
using UnityEngine;

public class ShopScence : SceneCtrl
{
    public void Buy1()
    {
        if (GameAddSet.sdkState == GameSDKState.Test)
        {
            GameManager.Gold += 6;
            return;
        }
        TJSDKBase.Instance.PayAndroid("3", "金币购买6", "3元金币购买6金币", b =>
        {
            // Gold is granted only inside the callback, so a cancelled or failed payment leaves
            // the balance unchanged.
            if (b)
            {
                GameManager.Gold += 6;
            }
        });
    }
    public void Buy2()
    {
        if (GameAddSet.sdkState == GameSDKState.Test)
        {
            GameManager.Gold += 60;
            return;
        }
        TJSDKBase.Instance.PayAndroid("6", "金币购买60", "6元金币购买60金币", b =>
        {
            if (b)
            {
                GameManager.Gold += 60;
            }
        });
    }
    public void Buy3()
    {
        if (GameAddSet.sdkState == GameSDKState.Test)
        {
            GameManager.Gold += 100;
            return;
        }
        TJSDKBase.Instance.PayAndroid("12", "金币购买100", "12元金币购买100金币", b =>
        {
            if (b)
            {
                GameManager.Gold += 100;
            }
        });
    }
    public void Buy4()
    {
        if (GameAddSet.sdkState == GameSDKState.Test)
        {
            GameManager.Gold += 200;
            return;
        }
        TJSDKBase.Instance.PayAndroid("18", "金币购买200", "18元金币购买200金币", b =>
        {
            if (b)
            {
                GameManager.Gold += 200;
            }
        });
    }
    public void CloseShop()
    {
        SceneManager.instance.CloseScene(SceneManager.SceneName.Shop);
    }
}
