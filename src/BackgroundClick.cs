/*
 * Hides the registration panel through LoginManager when the background is pressed down, not on
 * release.
 */
using UnityEngine;

public class BackgroundClick : MonoBehaviour {
	
	void OnPress( bool isPressed ) 
	{
		if (isPressed) {
			LoginManager.Instance.HideRegister();
		}
	}
}
