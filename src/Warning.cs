/*
 * Shows the warning at full opacity, then fades it out over 1.5 seconds and deactivates it. A
 * repeated call stops the earlier hide and starts a new one.
 */
using UnityEngine;
using System.Collections;

public class Warning : MonoBehaviour {
	float displayTime = 2.5f;
	public void Display()
	{
		displayTime = 1.5f;
		gameObject.SetActive(true);
        iTween.FadeTo(gameObject, 1.0f, 0.0f);
		StopAllCoroutines();
		StartCoroutine(Hide());
	}
	
	IEnumerator Hide()
    {
        iTween.FadeTo(gameObject, 0.0f, displayTime);
        yield return new WaitForSeconds(displayTime);
        gameObject.SetActive(false);
    }
}
