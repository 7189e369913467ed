/*
 * Fills one leaderboard row from a UserInfo. The name is cut to 15 characters plus an ellipsis,
 * and the score is scaled and formatted. A coroutine downloads the avatar and hides the loading
 * image when done.
 */
using UnityEngine;
using System.Collections;

public class User : MonoBehaviour {
	
	public UILabel name;
	public UILabel score;
	public UITexture avatar;
	public UITexture avatar_loading;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void SetUser(UserInfo user)
	{
		name.text = user.userName;
		
		// Cat string qua dai
		if(user.userName.Length > 15) {
			name.text = user.userName.Substring(0, 15) + "...";
		}
		
		// The score is multiplied by 1000 as a long and formatted with group separators. A score
		// of 1234 shows as 1,234,000 before the suffix, and a score of 0 prints as 00.
		score.text = (user.score * 1000L).ToString("0,0") + " VND";
		
    	StartCoroutine(OnLoadAvatar(user.avatar));
	}
	
	IEnumerator OnLoadAvatar(string url)
	{
		// Only URLs containing http are downloaded. Any other value waits half a second, leaving
		// the avatar unchanged, before hiding the loader.
		if(url.Contains("http")) {
	    	WWW www = new WWW(url);
			yield return www;
			
			if(www != null && www.error == null && www.texture != null) {
	        	avatar.mainTexture = www.texture;
				avatar.transform.localScale = new Vector3(80, 80, 1);
			}
			www.Dispose();
			
			avatar_loading.gameObject.SetActive(false);
		}
		
		else {
			yield return new WaitForSeconds(0.5f);
			
			avatar_loading.gameObject.SetActive(false);
		}	
	}
}
