/*
 * Fills the leaderboard UI. Awake hides every user row, and SetUsers shows and fills one row per
 * UserInfo in order. SetPlayer shows the player's own row only when info exists and
 * LoginManager.loginMode is 1; otherwise it shows the warning label.
 */
using UnityEngine;
using System.Collections.Generic;

public class HighScoreManager : MonoBehaviour {
	
	public static HighScoreManager Instance;
	
	public List<User> users;
	public User player;
	public UILabel warningLabel;

	
	void Awake()
	{
		Instance = this;
		
		for(int i = 0; i < users.Count; i ++) {
			users[i].gameObject.SetActive(false);
		}
	}
	
	void Update () {
		
	}
	
	public void SetUsers(List<UserInfo> userInfos)
	{
		// Rows beyond userInfos.Count keep their earlier state. The users list must have at least
		// as many rows as there are entries.
		for(int i = 0; i < userInfos.Count; i ++) {
			users[i].gameObject.SetActive(true);
			users[i].SetUser(userInfos[i]);
		}
	}
	
	public void SetPlayer(UserInfo userInfo)
	{
		if(userInfo != null && LoginManager.loginMode == 1) {
			warningLabel.gameObject.SetActive(false);
			player.gameObject.SetActive(true);
			player.SetUser(userInfo);
		} else {
			warningLabel.gameObject.SetActive(true);
			player.gameObject.SetActive(false);
		}
	}
}
