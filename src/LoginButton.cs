/*
 * On press, logs in when player prefs hold a saved email, and otherwise opens registration.
 */
using UnityEngine;

public class LoginButton : MonoBehaviour {

    void OnPress (bool isPressed)
    {	
	    if(isPressed)
	    {
			if (PlayerPrefs.GetString("user_email") != string.Empty)
			{
				LoginManager.Instance.Login();
			}
			else
				LoginManager.Instance.DisplayRegister();
	    }
    }
}
