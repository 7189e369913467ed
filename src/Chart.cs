/*
 * Shows the audience-poll bar chart. ShowChart works only during play; it stores the four
 * percentages and zeroes the displayed values. Update then raises each displayed value by one per
 * frame until it reaches its target, updating both bar and label, so a 40% bar fills in 40 frames.
 * HideChart stops the animation.
 */
using UnityEngine;

public class Chart : MonoBehaviour {
	
	public UISlider[] answerCharts;
	public UILabel[] answerLabels;
    private int[] answerPercents = new int[4];
	private int[] displayNumbers = new int[4];
	
	private bool isShowing;

	// Use this for initialization
	void Start () {
	}
	
	void Update()
	{
		if (isShowing) {
			for(int i = 0; i < 4; i++) {
				if(displayNumbers[i] < answerPercents[i]) {
					displayNumbers[i] += 1;
				}
				answerCharts[i].sliderValue = displayNumbers[i] / 100.0f;
			}
			
			answerLabels[0].text = "A" + "\n(" + displayNumbers[0] + "%)";
			answerLabels[1].text = "B" + "\n(" + displayNumbers[1] + "%)";
			answerLabels[2].text = "C" + "\n(" + displayNumbers[2] + "%)";
			answerLabels[3].text = "D" + "\n(" + displayNumbers[3] + "%)";
		}
	}
	
	public void ShowChart(int[] pAnswerPercents)
	{
		if(GamePlay.currentState == GamePlay.GameState.Play) {
			isShowing = true;
			gameObject.SetActive(true);
			answerPercents = pAnswerPercents;
			
			// A fresh array restarts the count-up from zero on every show.
			displayNumbers = new int[4];
			
			answerLabels[0].text = "A" + "\n";
			answerLabels[1].text = "B" + "\n";
			answerLabels[2].text = "C" + "\n";
			answerLabels[3].text = "D" + "\n";
		}
	}
	
	public void HideChart()
	{
		gameObject.SetActive(false);
		isShowing = false;
	}
}
