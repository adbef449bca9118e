using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a short message in its Text child, keeps it for a while, then fades it out and hides it.
/// </summary>
public class InfoPopup : MonoBehaviour
{
    public static InfoPopup instance;

    private Text messageText;
    private float showTime;
    private float fadeTime;
    private float elapsed;

    void Awake()
    {
        instance = this;
        messageText = GetComponentInChildren<Text>();
        messageText.gameObject.SetActive(false);
    }

    /// <summary>
    /// A new message starts over, even while another one is showing.
    /// </summary>
    public void ShowMessage(string message, float showTime, float fadeTime)
    {
        this.showTime = showTime;
        this.fadeTime = fadeTime;
        elapsed = 0f;
        messageText.text = message;
        messageText.color = new Color(messageText.color.r, messageText.color.g, messageText.color.b, 1f);
        messageText.gameObject.SetActive(true);
    }

    void Update()
    {
        if (!messageText.gameObject.activeSelf)
        {
            return;
        }
        elapsed += Time.deltaTime;
        if (elapsed >= showTime + fadeTime)
        {
            messageText.gameObject.SetActive(false);
        }
        else if (elapsed > showTime)
        {
            messageText.color = new Color(messageText.color.r, messageText.color.g, messageText.color.b, 1f - (elapsed - showTime) / fadeTime);
        }
    }
}
