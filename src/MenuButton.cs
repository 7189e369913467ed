/*
 * Main-menu button whose action depends on menuButtonType. Start loads the Main scene, HowtoPlay
 * and MoreGame swap panels, and HighScore fetches the top three users before it swaps panels.
 * Objects in inactiveWhenClick are hidden before those in activeWhenClick are shown.
 */
using UnityEngine;

public class MenuButton : MonoBehaviour {
    public enum MenuType
    {
        Start, 
        HighScore,
        HowtoPlay,
        MoreGame
    }

    public MenuType menuButtonType;
    public GameObject[] activeWhenClick;
    public GameObject[] inactiveWhenClick;
	private bool clicked;
	// Use this for initialization
	void Start () {
		// Every menu button plays the start sound when it starts, so a scene with several buttons
		// triggers it several times.
		SoundEffect.Instance.PlaySoundRandom(SoundEffect.Sound_FX_Start);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        switch (menuButtonType)
        {
            case MenuType.Start:
                // The loading overlay is shown only if a LoadingManager instance exists, but the
                // scene loads either way.
                if (LoadingManager.Instance)
                {
                    LoadingManager.Instance.Show(true);
                }
				Application.LoadLevel("Main");
                break;
            case MenuType.HowtoPlay:
                foreach (GameObject child in inactiveWhenClick)
                {
                    child.SetActive(false);
                }
                foreach (GameObject child in activeWhenClick)
                {
                    child.SetActive(true);
                }
				// Stops any current effect before the rules narration plays.
				SoundEffect.Instance.Stop();
				SoundEffect.Instance.PlaySoundRandom(SoundEffect.GuideRule);
                break;
            case MenuType.MoreGame:
                foreach (GameObject child in inactiveWhenClick)
                {
                    child.SetActive(false);
                }
                foreach (GameObject child in activeWhenClick)
                {
                    child.SetActive(true);
                }
                break;
            case MenuType.HighScore:
                LoadHighScores();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Shows the loading overlay and asks for the top three users, but the panels change only when
    /// the callback arrives.
    /// </summary>
    void LoadHighScores()
    {
        LoadingManager.Instance.Show(true);
		SoundEffect.Instance.Stop();
        HttpRequest.Instance.GetTopUser(3, GetUsersCallBack);
    }

    void GetUsersCallBack(string errCode, string errMsg, System.Collections.Generic.List<UserInfo> users)
    {
        LoadingManager.Instance.Show(false);
        // If the user list is null, the overlay is hidden but the panels stay as they are, and
        // errCode and errMsg are ignored.
        if (users!=null)
        {
            foreach (GameObject child in inactiveWhenClick)
            {
                child.SetActive(false);
            }
            foreach (GameObject child in activeWhenClick)
            {
                child.SetActive(true);
            }
            HighScoreManager.Instance.SetUsers(users);
            HighScoreManager.Instance.SetPlayer(GameManager.player);
        }
    }
}
