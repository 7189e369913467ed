using UnityEngine;

public class LoginManager : MonoBehaviour {
	
	public static LoginManager Instance;
	
	// 0 plays as a guest, 1 is logged in.
	public static int loginMode;
	public static int remainPlayTime;
	
	public GameObject registerPanel;
	public Warning warning;
	
	void Awake()
	{
		Instance = this;
		remainPlayTime = PlayerPrefs.GetInt("REMAIN_TIME", 3);
	}
	
	void Start()
	{
		MusicEffect.Instance.PlayRandoms(MusicEffect.Tones);
	}
	
	public void DisplayRegister()
	{
		registerPanel.SetActive(true);
	}
	
	public void HideRegister()
	{
		registerPanel.SetActive(false);
	}
	
	public void Register(string email, string password)
	{
		PlayerPrefs.SetString("user_email", email);
		Login();
	}
	
	public void Login()
	{
		UserInfo user = new UserInfo();
		user.email = PlayerPrefs.GetString("user_email");
		user.userName = user.email.Split('@')[0];
		user.uid = string.Empty;
		user.avatar = string.Empty;
		HttpRequest.Instance.UserLogin(user, OnLogin);
	}
	
	void OnLogin(string errorCode, string errmsg, UserInfo player)
	{
		if (player == null) {
			warning.Display();
			return;
		}
		GameManager.player = player;
		loginMode = 1;
		Application.LoadLevel("Menu");
	}
}
