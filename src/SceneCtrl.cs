/*
 * Base class for UI screens. Each screen needs a CanvasGroup, fetched lazily through CG, and opens
 * or closes with a 0.2 s alpha fade. SetUpdate(true) runs the fade independently of
 * Time.timeScale. Closing deactivates the object only when the fade ends.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasGroup))]
public class SceneCtrl : MonoBehaviour, ICanvasRaycastFilter
{
    [HideInInspector]
    public CanvasGroup cg;

    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        // Raycasts count only at full alpha, so clicks pass through a screen while it is fading.
        return CG.alpha == 1;
    }
    public CanvasGroup CG
    {
        get
        {
            if (cg == null)
            {
                cg = GetComponent<CanvasGroup>();
            }
            if (cg == null)
            {
                // Adds the component when GetComponent finds none, so CG never returns null.
                cg = gameObject.AddComponent<CanvasGroup>();
            }
            return cg;
        }
    }

    public virtual void OpenScene()
    {
        CG.DOKill();
        // The kill comes first so a running close fade can't deactivate the object after it
        // reopens.
        CG.alpha = 0;
        gameObject.SetActive(true);
        CG.DOFade(1, 0.2f).SetUpdate(true).SetEase(Ease.Linear);
    }

    public virtual void CloseScene()
    {
        CG.DOFade(0, 0.2f).SetUpdate(true).SetEase(Ease.Linear).OnComplete(delegate
        {
            gameObject.SetActive(false);
        });
    }
}
