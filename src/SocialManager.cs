/*
 * Builds a score message from GameManager's current and best scores and shares it, with a copy of
 * the current screen, to Twitter or the platform share sheet.
 */
using UnityEngine;

public class SocialManager : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        
    }

    private string getMessage()
    {
        // The >= means tying the best also counts: a score of 12 with a best of 12 gives the "my
        // best" message.
        if(GameManager.score_i >= GameManager.BestScore_i)
        {
            return "I Scored my best " + GameManager.score_i + " at Game #DashUp2. Can you beat me? Play for free https://play.google.com/store/apps/details?id=com.example.dashup2new";
        } else
        {
            return "I Scored " + GameManager.score_i + " at Game #DashUp2. My Best is " + GameManager.BestScore_i + ". Play for free to beat me https://play.google.com/store/apps/details?id=com.example.dashup2new";

        }
    }

    public void tweetAction()
    {
        // Copies the whole screen from the active render target into an RGB texture; Apply uploads
        // the pixels before sharing.
        Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        screenTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        screenTexture.Apply();
        UM_ShareUtility.TwitterShare(getMessage(), screenTexture);
    }

    public void shareAction()
    {
        Debug.Log("got in here");
        // Also writes a separate screenshot file, and the camera singleton then saves a screenshot
        // to the gallery.
        Application.CaptureScreenshot("Screenshot.png");
        Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        screenTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        screenTexture.Apply();

        UM_ShareUtility.ShareMedia(string.Empty, getMessage(), screenTexture);
        SA_Singleton<UM_Camera>.Instance.SaveScreenshotToGallery();
    }

    // Update is called once per frame
    void Update () {
        
    }
}
