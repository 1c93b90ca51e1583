/*
 * One platform entry in the collection grid. Its sibling index is its ID, which picks the icon
 * sprite and the PlayerPrefs key that marks it owned. Clicking selects an owned platform, buys an
 * unowned one when there is enough gold, or otherwise pulses the buy badge and the gold icon.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIPlatform : MonoBehaviour {
    public Image Icon;
    public GameObject ShowBuy;
    int ID;
    /// <summary>
    /// Ownership depends only on whether the key exists, not on its stored value.
    /// </summary>
    bool Own { get { return PlayerPrefs.HasKey("Platform" + ID); } }
    void Awake()
    {
        // Child order defines the IDs, so reordering the children remaps saved ownership and the
        // selection.
        ID = transform.GetSiblingIndex();
        Icon.sprite = SpriteManager.Load(string.Format("Plattform{0}.png", ID));
        Icon.SetNativeSize();
        Icon.color = Own ? Color.white : new Color(0.35f, 0.35f, 0.35f, 1f);
        ShowBuy.SetActive(!Own);
    }

    void OnEnable()
    {
        CheckChoose();
    }
    public void Click()
    {
        if (Own)
        {
            GameManager.PlatformID = ID;
            CheckChoose();
        }
        else if (GameManager.Gold >= 50 * (1 + ID / 3))
        {
            GameManager.Gold -= 50 * (1 + ID / 3);
            PlayerPrefs.SetInt("Platform" + ID, 1);
            GameManager.PlatformID = ID;
            // Own is now true, so the icon loses its grey tint and the buy badge hides.
            Icon.color = Own ? Color.white : new Color(0.35f, 0.35f, 0.35f, 1f);
            ShowBuy.SetActive(!Own);
            CheckChoose();
        }
        else
        {
            ShowBuy.transform.DOKill();
            ShowBuy.transform.DOScale(Vector3.one * 1.1f, 0.15f).ChangeStartValue(Vector3.one).SetLoops(4, LoopType.Yoyo);
            CollectionScene.instance.GoldTip();
        }
    }
    void CheckChoose()
    {
        // Only the selected entry moves the shared marker, so enabling the page places the marker
        // on the current platform.
        if (GameManager.PlatformID == ID)
        {
            CollectionScene.instance.CheckPlatformChoose(transform);
        }
    }
}
