/*
 * Handles the redeem-code panel. CheckPassword accepts input that contains any entry of infos. It
 * takes the 1-based index of the last matching entry as the gift number and the leftover text as
 * the code number. It shows an error for one second when no entry matches or the leftover is not
 * an integer. The prompt is reset each time the panel is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GiftPackageScence : SceneCtrl {

    public Text promptText;
    public InputField inputField;
    /// <summary>
    /// Each entry is a fragment that may appear anywhere in the typed text, because matching uses
    /// Contains.
    /// </summary>
    string[] infos = new string[0];
    // Use this for initialization
    void Awake () {
        promptText.text = "请输入兑换码";
    }
    private void OnEnable()
    {
        promptText.text = "请输入兑换码";
    }
    public void CloseGift()
    {        
        SceneManager.instance.CloseScene(SceneManager.SceneName.Gift);
    }

    public void CheckPassword()
    {
        string password = inputField.text;
        bool isTrue = false;
        for (int i = 0; i < infos.Length; i++)
        {
            if (password.Contains(infos[i]))
            {
                isTrue = true;
            }
        }
        if (!isTrue)
        {
            StartCoroutine(PromitText("兑换码错误！"));
            return;
        }
        string giftStr = string.Empty;
        string codeNumber = string.Empty;
        for (int i = 0; i < infos.Length; i++)
        {
            // Later matches overwrite earlier ones. For example, if entries 0 and 2 both match,
            // giftStr ends as "3" and codeNumber is the input with entry 2 removed.
            if (password.Contains(infos[i]))
            {
                giftStr = (i + 1).ToString();
                // Replace strips every occurrence of the entry, not only the first.
                codeNumber = password.Replace(infos[i], string.Empty);
            }
        }
        try
        {
            // The parse only validates the text. An input made only of the entry leaves nothing to
            // parse, and numbers beyond the int range throw, so both cases land in the catch.
            int.Parse(codeNumber);
        }
        catch (System.Exception exception)
        {
            StartCoroutine(PromitText("兑换码错误！"));
            Debug.Log("兑换码数字错误" + exception);
        }
    }



    private IEnumerator PromitText(string str)
    {
        promptText.text = str;
        // After one second a different prompt takes over; overlapping calls each reset the text on
        // their own timer.
        yield return new WaitForSeconds(1f);
        promptText.text = "请在下方输入兑换码";
    }

}
