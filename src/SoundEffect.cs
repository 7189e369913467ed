/*
 * Plays one-shot sound effects through a shared AudioSource. The static string arrays are groups
 * of clip names under Resources/Sounds. Callers pass a group, and PlaySoundRandom picks one name
 * from it at random. Instance finds or creates the SoundEffect object, parents it to the main
 * camera when creating it, and re-points the static audioSource at it on each access.
 */
using UnityEngine;

public class SoundEffect : MonoBehaviour {
	
	private static SoundEffect _instance;
	
	public static string[] GuideRule = new string[1] 
	{
		"luatchoi"
	};
	public static string[] AnswerA = new string[1] 
	{
		"ans_a"
	};
	public static string[] AnswerB = new string[1] 
	{
		"ans_b"
	};
	public static string[] AnswerC = new string[1] 
	{
		"ans_c"
	};
	public static string[] AnswerD = new string[1] 
	{
		"ans_d"
	};
	/// <summary>
	/// Two-name group: PlaySoundRandom picks either name with equal chance.
	/// </summary>
	public static string[] AnswerNow = new string[2] 
	{
		"ans_now1",
		"ans_now2"
	};
	public static string[] Cheer = new string[1] 
	{
		"cheer"
	};
	public static string[] Start = new string[1] 
	{
		"gofind"
	};
	public static string[] Important = new string[1] 
	{
		"important"
	};
	public static string[] Lose = new string[1] 
	{
		"lose"
	};
	public static string[] WrongAnswerA = new string[1] 
	{
		"lose_a"
	};
	public static string[] WrongAnswerB = new string[1] 
	{
		"lose_b"
	};
	public static string[] WrongAnswerC = new string[1] 
	{
		"lose_c"
	};
	public static string[] WrongAnswerD = new string[1] 
	{
		"lose_d"
	};
	public static string[] RightAnswerA = new string[1] 
	{
		"true_a"
	};
	public static string[] RightAnswerB = new string[1] 
	{
		"true_b"
	};
	public static string[] RightAnswerC = new string[2] 
	{
		"true_c",
		"true_c2"
	};
	public static string[] RightAnswerD = new string[2] 
	{
		"true_d",
		"true_d3"
	};
	public static string[] GameRule = new string[1] 
	{
		"luat_choi"
	};
	/// <summary>
	/// Fifteen names in order. PlaySound with an index picks one directly: index 0 gives the first
	/// entry, and 15 or more throws.
	/// </summary>
	public static string[] Question = new string[15] 
	{
		"ques01",
		"ques02",
		"ques03",
		"ques04",
		"ques05",
		"ques06",
		"ques07",
		"ques08",
		"ques09",
		"ques10",
		"ques11",
		"ques12",
		"ques13",
		"ques14",
		"ques15"
	};
	public static string[] Moc6 = new string[1] 
	{
		"cau6"
	};
	public static string[] Moc10 = new string[1] 
	{
		"moc10"
	};
	public static string[] Moc14 = new string[1] 
	{
		"pass14"
	};
	public static string[] SuggestStop = new string[1] 
	{
		"goi_y_stop"
	};
	public static string[] Help50 = new string[1]
	{
		"Sound5050"
	};
	public static string[] HelpAudience = new string[1]
	{
		"khan_gia"
	};
	public static string[] HelpSupporters = new string[1]
	{
		"Supporters"
	};
	public static string[] HelpCall = new string[1]
	{
		"call"
	};
	public static string[] HelpStop = new string[1]
	{
		"stop"
	};
	public static string[] Sound_FX_Start = new string[1]
	{
		"start"	
	};
	
	public static string[] Sound_FX_Wait = new string[1]
	{
		"fx_snd_wait_answer"		
	};
	
	public static string[] Sound_FX_Next = new string[1]
	{
		"fx_snd_next"
	};
	
	public static string[] Sound_FX_50 = new string[1]
	{
		"fx_snd_50per"
	};
	
	public static string[] Sound_FX_Ans = new string[1]
	{
		"fx_snd_answer"
	};
	
	public static string[] Sound_FX_TimeOut = new string[1]
	{
		"out_of_time"
	};
	
	public static string[] Sound_FX_Wait_Help = new string[1]
	{
		"WaitAudienSupport"
	};
	
	public static string[] Sound_FX_Win = new string[1]
	{
		"best_player"
	};
	
	public static AudioSource audioSource = new AudioSource();
	
	private float timeOfEffect;
	
	public static SoundEffect Instance {
		get {
			if (_instance == null)
			{	   		
			    GameObject instanceObj = GameObject.Find("SoundEffect");
			    if (instanceObj == null) {
			    	instanceObj = (GameObject) Instantiate(Resources.Load("Prefabs/SoundEffect"));
			    	// Parenting to Camera.main at the local origin puts the source at the camera.
			    	// Without a main camera this line throws.
			    	instanceObj.transform.parent = Camera.main.transform;
			        instanceObj.transform.localPosition = new Vector3(0, 0, 0);
			    }
			    _instance = instanceObj.GetComponent<SoundEffect>();
			    
			}
			
			// Init runs on every access, not only at creation, each time resetting audioSource to
			// this object's component.
			_instance.Init();
			return _instance;
		}
	}
	
	private void Init()
	{
		audioSource = gameObject.GetComponent<AudioSource>();
	}
		
	public void PlaySound(AudioClip clip)
	{			
		if (clip != null)
		{
			// PlayOneShot lets overlapping effects play together on the one source without
			// replacing its clip.
			audioSource.PlayOneShot(clip);
		}
	}
	
	public void PlaySound(string[] soundNames, int index)
	{
		// A name with no matching resource loads null, and the clip check then makes the call
		// silent.
		string soundUrl = "Sounds/" + soundNames[index];
		PlaySound(Resources.Load(soundUrl) as AudioClip);
	}
	
	public void PlaySoundRandom(string[] soundNames)
	{
		int index = Random.Range(0, soundNames.Length);		
		PlaySound(soundNames, index);
	}
	
	/// <summary>
	/// Makes the same random pick but loads from GameManager.assetBundle by bare name, without the
	/// Sounds/ prefix. With no bundle loaded, nothing plays.
	/// </summary>
	public void PlaySoundFromBundle(string[] soundNames)
	{
		int index = Random.Range(0, soundNames.Length);
		string soundUrl = soundNames[index];
		
		if(GameManager.assetBundle != null)
		{
			PlaySound(GameManager.assetBundle.Load(soundUrl) as AudioClip);
		}
		
	}
	
	public void Stop()
	{
		audioSource.Stop();
	}
	
	public static void TurnOnTurnOffSound(bool sound, float volume)
	{		
		if(audioSource == null)
		{
			return;	
		}
		// The volume is divided by ten, so 5 becomes 0.5.
		audioSource.volume = volume/10;
		if(sound == false)
		{
			audioSource.Pause();
		}
		else
		{
			audioSource.UnPause();
		}		
	}
}
