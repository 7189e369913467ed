/*
 * Tracks up to three distinct supporters picked during play and reveals each one's avatar and
 * answer after a short delay. ShowSupporters has to run first because it stores the answers array
 * that the reveal reads by pick order. After the third reveal, it tells GamePlay that SupportPro
 * is finished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Supporters : MonoBehaviour {
    public static Supporters Instance;
    public UISprite[] choosenAvatars;
    public UILabel[] choosenAnswers;
    private AnswerType[] answers;

	private List<SupporterType> choosenSupporters=new List<SupporterType>();
    
	// Use this for initialization
	void Awake () {
        Instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ShowSupporters(AnswerType[] pAnswers)
    {
		// Only in the Play state does it show the panel, hide every avatar slot and store the
		// answers, and any other state leaves everything unchanged.
		switch(GamePlay.currentState)
		{
			case GamePlay.GameState.Play :
				gameObject.SetActive(true);
                for (int i = 0; i < choosenAvatars.Length; i++)
                {
                    choosenAvatars[i].transform.parent.gameObject.SetActive(false);
                }
                answers = pAnswers;
				break;
		}
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public bool CanChooseSupporter(SupporterType supporter)
    {
        if (choosenSupporters.Contains(supporter))
            return false;

        // Rejects a duplicate supporter and any pick after the third.
        if (choosenSupporters.Count >= 3)
            return false;

        return true;
    }

    public void ChooseSupporter(SupporterType supporter,string choosenAvatar)
    {
        choosenSupporters.Add(supporter);
        StartCoroutine(OnChooseSupporter(choosenAvatar));
    }

	IEnumerator OnChooseSupporter(string choosenAvatar)
	{
        // The slot index is read before the wait, so the first pick fills slot 0, the second fills
        // slot 1 and the third fills slot 2.
        int index = choosenSupporters.Count - 1;
        yield return new WaitForSeconds(1.5f);
		SoundEffect.Instance.PlaySoundRandom(SoundEffect.Sound_FX_Ans);
        choosenAvatars[index].transform.parent.gameObject.SetActive(true);
        // The scale is saved before the sprite swap and restored after it, so the avatar keeps its
        // earlier size.
        Vector3 scale = choosenAvatars[index].gameObject.transform.localScale;
        choosenAvatars[index].spriteName = choosenAvatar;
        choosenAvatars[index].gameObject.transform.localScale = scale;

        choosenAnswers[index].text = answers[index].ToString();
		
		if(index == 2)
		{
            GamePlay.Instance.FinishChooseSupport(SupportType.SupportPro);
		}
        
	}
}
