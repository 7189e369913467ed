/*
 * Plays looping background music through one AudioSource. On every access, Instance finds or
 * instantiates the MusicEffect object and points the shared static audioSource at that object's
 * component. The static TurnOnTurnOffMusic therefore acts on that component only after Instance
 * has been used. Clips load from Resources/Sounds by name.
 */
using UnityEngine;
using System.Collections;

public class MusicEffect : MonoBehaviour {
	
	private static MusicEffect _instance;
	
	public static string[] Tones = new string[1] 
	{
		"logo2"
	};
	
	public static AudioSource audioSource = new AudioSource();
	
	private float timeOfEffect;
	
	public static MusicEffect Instance {
		get {
			if (_instance == null)
			{
			    GameObject instanceObj = GameObject.Find("MusicEffect");
			    if (instanceObj == null) {
			    	instanceObj = (GameObject)Instantiate(Resources.Load("Prefabs/MusicEffect"));
			        instanceObj.name = "MusicEffect";
			        instanceObj.transform.position = new Vector3(0, 0, 0);
			    }
			    _instance = instanceObj.GetComponent<MusicEffect>();
			}
			
			_instance.Init();
			return _instance;
		}
	}
	
	private void Init()
	{
		audioSource = gameObject.GetComponent<AudioSource>();
	}
		
	public void Play(AudioClip clip)
	{			
		if (clip != null)
		{
			audioSource.clip = clip;
			audioSource.loop = true;
			audioSource.Play();
		}
	}
	
	public void Play(string[] soundNames,int index)
	{
		string soundUrl = "Sounds/" + soundNames[index];
		Play(Resources.Load(soundUrl) as AudioClip);
	}
	
	public void PlayRandoms(string[] soundNames)
	{
		// Random.Range with int arguments excludes the upper bound, so any index from 0 to Length
		// minus 1 can be picked. An empty array makes Play throw.
		int index = Random.Range(0, soundNames.Length);		
		Play(soundNames, index);
	}
	
	private IEnumerator LoginTone()
	{
		timeOfEffect = 3;
		yield return new WaitForSeconds(1/timeOfEffect);
	}
	
	private IEnumerator Tone()
	{
		timeOfEffect = 2;
		audioSource.clip = (AudioClip)Resources.Load("Sounds/MainTheme");
		audioSource.loop = true;
		audioSource.Play();
		gameObject.name = "Tone";
		// 1/timeOfEffect waits half a second here and a third of a second in LoginTone.
		yield return new WaitForSeconds(1/timeOfEffect);		
	}
	
	public void Stop()
	{
		audioSource.Stop();
	}
	
	public static void TurnOnTurnOffMusic(bool music, float volume)
	{
		if(audioSource == null)
		{
			return;	
		}
		// The volume is divided by 10, so 7 becomes 0.7.
		audioSource.volume = volume/10;
		if(music == false)
		{
			// Pause keeps the playback position, so UnPause resumes the same clip where it
			// stopped.
			audioSource.Pause();
		}
		else
		{
			audioSource.UnPause();
		}
		
	}
}
