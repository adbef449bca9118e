using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a short message in its Text child, keeps it for a while, then fades it out and hides the
/// popup until the next message.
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
        gameObject.SetActive(false);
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
        gameObject.SetActive(true);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed >= showTime + fadeTime)
        {
            gameObject.SetActive(false);
        }
        else if (elapsed > showTime)
        {
            messageText.color = new Color(messageText.color.r, messageText.color.g, messageText.color.b, 1f - (elapsed - showTime) / fadeTime);
        }
    }
}
