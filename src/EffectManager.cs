/*
 * Triggers timed visual effects by name. Play starts a coroutine that turns the matching effect
 * on, waits the given seconds and turns it off. The firework is a GameObject shown at a fixed
 * spot, then moved far away and deactivated. The other effects are BaseSpriteEffect components
 * that are emitted and stopped. Instance is set only once Start has run.
 */
using UnityEngine;
using System.Collections;

public class EffectManager : MonoBehaviour {

	public GameObject firework;
	public GameObject levelUp;
	public GameObject target;
	public GameObject victory;
	
	private static EffectManager instance;
	
	public static EffectManager Instance {
		get {
			return instance;
		}
	}
		
	// Use this for initialization
	void Start () {
		instance = this;
		firework.SetActive(false);
	}
	
	public void Play(EffectName name, float time)
	{
		
		// A name without a case here starts no effect.
		switch (name) {
		case EffectName.Firework:
			StartCoroutine(Firework(target, time));
			break;
		case EffectName.LevelUp:
			StartCoroutine(LevelUp(time));
			break;
		case EffectName.GotTarget:
			StartCoroutine(GotTarget(time));
			break;
		case EffectName.Victory:
			StartCoroutine(Victory(time));
			break;
		}
		
	}
	
	IEnumerator Firework(GameObject target, float time)
	{
		firework.SetActive(true);
		firework.transform.localPosition = new Vector3(0, -0.4f, -0.02f);
		yield return new WaitForSeconds(time);
		firework.transform.localPosition = new Vector3(999, 999, 999);
		firework.SetActive(false);
	}
	
	IEnumerator LevelUp(float time)
	{
		levelUp.GetComponent<LevelUpEffect>().Emit();
		yield return new WaitForSeconds(time);
		// OnStop ends the effect after the given time even if its own moving and hold time is
		// longer. A shorter time lets OnUpdate end it first.
		levelUp.GetComponent<LevelUpEffect>().OnStop();
	}

	IEnumerator GotTarget(float time)
	{
		target.GetComponent<BaseSpriteEffect>().Emit();
		yield return new WaitForSeconds(time);
		target.GetComponent<BaseSpriteEffect>().OnStop();
	}
	
	IEnumerator Victory(float time)
	{
		victory.GetComponent<BaseSpriteEffect>().Emit();
		yield return new WaitForSeconds(time);
		victory.GetComponent<BaseSpriteEffect>().OnStop();
	}
			

}
