/*
 * Opens an outside web page when the logo is clicked, with the page chosen by gameID.
 */
using UnityEngine;

public class GameLogo : MonoBehaviour {

	public int gameID;
    void OnClick()
    {
        // A gameID of 0 opens a store page picked by platform (Android or any other), 1 opens a
        // social page, and any other value does nothing.
        switch (gameID)
        {
            case 0:
                if (Application.platform == RuntimePlatform.Android)
                    Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.quizlite");
                else
                    Application.OpenURL("https://itunes.apple.com/us/app/example-quiz/id000000000");
                break;
            case 1:
                Application.OpenURL("https://www.facebook.com/examplegamepage");
                break;
            default:
                break;
        }
    }
}
