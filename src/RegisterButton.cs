/*
 * On press, checks the input fields and registers through LoginManager, or shows the warning.
 */
using UnityEngine;

public class RegisterButton : MonoBehaviour {
	public UIInput email;
	public UIInput password;
	public Warning warning;
	void OnPress(bool isPressed)
	{
		if(isPressed)
		{
			// The email only has to be non-empty and contain an @.
			if (email.text == string.Empty || !email.text.Contains("@") || password.text == string.Empty)
            {
                warning.Display();
            }
            else
            {
                LoginManager.Instance.Register(email.text, password.text);
            }
		}
	}
}
