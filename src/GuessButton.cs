/*
 * On press, spends one stored play credit and loads the Menu scene, or shows the warning when no
 * credits remain.
 */
using UnityEngine;

public class GuessButton : MonoBehaviour {
	public Warning warning;
	void OnPress (bool isPressed) {
		if(isPressed)
		{
			// In the editor the credit check is skipped.
			if(LoginManager.remainPlayTime > 0 || Application.isEditor){
				LoginManager.remainPlayTime --;
				LoginManager.loginMode = 0;
				PlayerPrefs.SetInt("REMAIN_TIME", LoginManager.remainPlayTime);
				Application.LoadLevelAsync("Menu");
			}else{
				warning.Display();
			}
		}
	}
}
