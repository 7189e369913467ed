using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GamePlay : MonoBehaviour {
	
	public enum GameState
	{
		Wait,
		Play,
		End
	}
	
	public static GamePlay Instance;
	public static GameState currentState;
	
	// Prize of each question, in thousands of VND.
	private static int[] prizes = new int[15] {200, 400, 600, 1000, 2000, 3000, 6000, 10000, 14000, 22000, 30000, 40000, 80000, 150000, 250000};
	
	public UILabel questionLabel;
	public UILabel levelLabel;
	public UILabel prizeLabel;
	public UILabel[] answerLabels;
	public AnswerButton[] answerButtons;
	public UIImageButton[] supportButtons;
	public Chart chart;
	public Supporters supporters;
	public CallSupporters callSupporters;
	
	private List<QuestionEntity> questions = new List<QuestionEntity>();
	private bool[] usedSupports = new bool[5];
	private int level;
	
	void Awake()
	{
		Instance = this;
		currentState = GameState.Wait;
	}
	
	void Start()
	{
		HttpRequest.Instance.LoadServerData(OnLoadQuestions);
	}
	
	void OnLoadQuestions(string errorCode, string errmsg, List<QuestionListEntity> questionLists)
	{
		List<QuestionEntity> all = questionLists[0].questions;
		for (int i = 1; i <= 15; i++) {
			List<QuestionEntity> ofLevel = all.FindAll(q => q.level == i);
			questions.Add(ofLevel[Random.Range(0, ofLevel.Count)]);
		}
		ShowQuestion(0);
	}
	
	void ShowQuestion(int index)
	{
		level = index;
		QuestionEntity question = questions[level];
		questionLabel.text = question.question;
		levelLabel.text = "Question " + (level + 1) + ": " + FormatPrize(prizes[level]);
		for (int i = 0; i < 4; i++) {
			answerLabels[i].text = (AnswerType)(i + 1) + ": " + question.answers[i];
			answerButtons[i].ResetButton();
		}
		for (int i = 0; i < supportButtons.Length; i++) {
			supportButtons[i].SetEnable(!usedSupports[i]);
		}
		chart.HideChart();
		supporters.Hide();
		callSupporters.Hide();
		currentState = GameState.Play;
		SoundEffect.Instance.PlaySound(SoundEffect.Question, level);
	}
	
	public bool CanAnswer()
	{
		return currentState == GameState.Play;
	}
	
	public void ChooseAnswer(AnswerType answer)
	{
		currentState = GameState.Wait;
		string[][] sounds = {SoundEffect.AnswerA, SoundEffect.AnswerB, SoundEffect.AnswerC, SoundEffect.AnswerD};
		SoundEffect.Instance.PlaySoundRandom(sounds[(int)answer - 1]);
		StartCoroutine(OnChooseAnswer(answer));
	}
	
	IEnumerator OnChooseAnswer(AnswerType answer)
	{
		yield return new WaitForSeconds(2);
		QuestionEntity question = questions[level];
		answerButtons[(int)question.rightAnswer - 1].HighLight();
		if (answer != question.rightAnswer) {
			string[][] wrongSounds = {SoundEffect.WrongAnswerA, SoundEffect.WrongAnswerB, SoundEffect.WrongAnswerC, SoundEffect.WrongAnswerD};
			SoundEffect.Instance.PlaySoundRandom(wrongSounds[(int)answer - 1]);
			// The prize of the last milestone passed: question 5 or 10.
			EndGame(level >= 10 ? prizes[9] : level >= 5 ? prizes[4] : 0);
			yield break;
		}
		
		string[][] rightSounds = {SoundEffect.RightAnswerA, SoundEffect.RightAnswerB, SoundEffect.RightAnswerC, SoundEffect.RightAnswerD};
		SoundEffect.Instance.PlaySoundRandom(rightSounds[(int)answer - 1]);
		if (level == 14) {
			EffectManager.Instance.Play(EffectName.Victory, 5);
			EffectManager.Instance.Play(EffectName.Firework, 5);
			SoundEffect.Instance.PlaySoundRandom(SoundEffect.Sound_FX_Win);
			EndGame(prizes[14]);
		} else {
			EffectManager.Instance.Play(level == 4 || level == 9 ? EffectName.GotTarget : EffectName.LevelUp, 3);
			yield return new WaitForSeconds(3);
			ShowQuestion(level + 1);
		}
	}
	
	public bool CanUseSupport(SupportType type)
	{
		return currentState == GameState.Play && !usedSupports[(int)type];
	}
	
	public void ChooseSupport(SupportType type)
	{
		usedSupports[(int)type] = true;
		supportButtons[(int)type].SetEnable(false);
		QuestionEntity question = questions[level];
		switch (type) {
		case SupportType.Support50:
			SoundEffect.Instance.PlaySoundRandom(SoundEffect.Help50);
			List<int> hidden = VisibleAnswers(question).FindAll(i => i != (int)question.rightAnswer - 1);
			hidden.RemoveAt(Random.Range(0, hidden.Count));
			foreach (int i in hidden) {
				question.visibleAnswers[i] = false;
				answerLabels[i].text = string.Empty;
				answerButtons[i].gameObject.GetComponent<UIImageButton>().SetEnable(false);
			}
			break;
		case SupportType.SupportAudience:
			SoundEffect.Instance.PlaySoundRandom(SoundEffect.HelpAudience);
			chart.ShowChart(AudiencePercents(question));
			break;
		case SupportType.SupportPro:
			SoundEffect.Instance.PlaySoundRandom(SoundEffect.HelpSupporters);
			supporters.ShowSupporters(Advices(question, 3));
			currentState = GameState.Wait;
			break;
		case SupportType.SupportCall:
			SoundEffect.Instance.PlaySoundRandom(SoundEffect.HelpCall);
			callSupporters.ShowSupporters(Advices(question, 1));
			currentState = GameState.Wait;
			break;
		case SupportType.SupportStop:
			SoundEffect.Instance.PlaySoundRandom(SoundEffect.HelpStop);
			EndGame(level > 0 ? prizes[level - 1] : 0);
			break;
		}
	}
	
	public void FinishChooseSupport(SupportType type)
	{
		currentState = GameState.Play;
	}
	
	List<int> VisibleAnswers(QuestionEntity question)
	{
		List<int> visible = new List<int>();
		for (int i = 0; i < 4; i++) {
			if (question.visibleAnswers[i]) {
				visible.Add(i);
			}
		}
		return visible;
	}
	
	// The right answer gets more than half; the other visible answers share the rest.
	int[] AudiencePercents(QuestionEntity question)
	{
		int right = (int)question.rightAnswer - 1;
		int[] percents = new int[4];
		percents[right] = Random.Range(51, 81);
		int rest = 100 - percents[right];
		List<int> others = VisibleAnswers(question).FindAll(i => i != right);
		for (int i = 0; i < others.Count; i++) {
			percents[others[i]] = i == others.Count - 1 ? rest : Random.Range(0, rest + 1);
			rest -= percents[others[i]];
		}
		return percents;
	}
	
	// Each advisor names a visible answer, the right one seven times in ten or by chance.
	AnswerType[] Advices(QuestionEntity question, int count)
	{
		List<int> visible = VisibleAnswers(question);
		AnswerType[] advices = new AnswerType[count];
		for (int i = 0; i < count; i++) {
			advices[i] = Random.Range(0, 10) < 7 ? question.rightAnswer : (AnswerType)(visible[Random.Range(0, visible.Count)] + 1);
		}
		return advices;
	}
	
	void EndGame(int prize)
	{
		currentState = GameState.End;
		prizeLabel.text = "You won " + FormatPrize(prize);
		if (LoginManager.loginMode == 1 && GameManager.player != null) {
			HttpRequest.Instance.UpdateScore(GameManager.player, prize, OnUpdateScore);
		}
		StartCoroutine(BackToMenu());
	}
	
	void OnUpdateScore(string errorCode, string errmsg, UserInfo player)
	{
		if (player != null) {
			GameManager.player = player;
		}
	}
	
	IEnumerator BackToMenu()
	{
		yield return new WaitForSeconds(5);
		Application.LoadLevel("Menu");
	}
	
	string FormatPrize(int prize)
	{
		return (prize * 1000).ToString("#,0") + " VND";
	}
}
