/*
 * Runs the call-supporter help panel. During play, ShowSupporters opens it, hides every avatar
 * slot and stores the answers the slots will show. ChooseSupporter records the pick, and 1.5
 * seconds later a coroutine plays a sound and fills the next slot with the chosen avatar and
 * answer letter. It then tells GamePlay that the help is finished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class CallSupporters : MonoBehaviour {
	
	public static CallSupporters Instance;
	public UISprite[] choosenAvatars;
	public UILabel[] choosenAnswers;
	
	private AnswerType[] answers;
	
	private List<SupporterType> choosenSupporters = new List<SupporterType>();
	
	void Awake()
	{
		Instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ShowSupporters(AnswerType[] pAnswers)
	{
		if(GamePlay.currentState == GamePlay.GameState.Play) {
			gameObject.SetActive(true);
			for(int i = 0; i< choosenAvatars.Length; i++) {
				choosenAvatars[i].transform.parent.gameObject.SetActive(false);
			}
			
			answers = pAnswers;
		}
	}
	
	public void Hide()
	{
		gameObject.SetActive(false);
	}
	
	public bool CanChooseSupporter(SupporterType supporter)
	{
		if(choosenSupporters.Contains(supporter)) {
			return false;
		}
		
		// Allows a single pick. The list is private and never cleared here, so that limit holds
		// for this object's lifetime.
		if (choosenSupporters.Count >= 1) {
			return false;
		}
		
		return true;
	}
	
	public void ChooseSupporter(SupporterType supporter, string choosenAvatar)
	{
		choosenSupporters.Add(supporter);
		StartCoroutine(OnChooseSupporter(choosenAvatar));
	}
	
	private IEnumerator OnChooseSupporter(string choosenAvatar)
	{
		yield return new WaitForSeconds(1.5f);
		SoundEffect.Instance.PlaySoundRandom(SoundEffect.Sound_FX_Ans);
		// The slot index is the pick count minus one, so the first pick fills avatar, label and
		// answer entry 0. The letter shown comes from the stored array at that index, not from the
		// supporter type.
		choosenAvatars[choosenSupporters.Count - 1].transform.parent.gameObject.SetActive(true);
		// The local scale is saved and put back around the sprite swap, keeping the slot at its
		// earlier size.
		Vector3 localScale = choosenAvatars[choosenSupporters.Count - 1].gameObject.transform.localScale;
		choosenAvatars[choosenSupporters.Count - 1].spriteName = choosenAvatar;
		choosenAvatars[choosenSupporters.Count - 1].gameObject.transform.localScale = localScale;
		choosenAnswers[choosenSupporters.Count - 1].text = answers[choosenSupporters.Count - 1].ToString();
		
		if (choosenSupporters.Count == 1)
		{
			GamePlay.Instance.FinishChooseSupport (SupportType.SupportCall);
		}
	}
}
