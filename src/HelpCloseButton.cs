using UnityEngine;

public class HelpCloseButton : MonoBehaviour {

	public GameObject parentObject;
	public GameObject mainMenu;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Stops music and effects before showing the menu, so the start sound plays alone.
	/// </summary>
	void OnPress()
	{
		MusicEffect.Instance.Stop();
		SoundEffect.Instance.Stop ();
		mainMenu.SetActive(true);
		parentObject.SetActive(false);
		SoundEffect.Instance.PlaySoundRandom(SoundEffect.Sound_FX_Start);
	}
}
