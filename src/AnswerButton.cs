/*
 * Lets the player pick an answer and can blink to draw attention. Awake caches the button's two
 * sprite names. A press, when GamePlay allows answering, shows the pressed sprite, disables the
 * button and reports its AnswerType. HighLight starts a 1.5-second flash that Update runs, and
 * ResetButton restores the enabled normal look.
 */
using UnityEngine;

public class AnswerButton : MonoBehaviour {
	
	public AnswerType type;
	
	private UIImageButton button;
	
	private string normalSprite;
	private string pressedSprite;
	
	private float highLightTime;
	private bool isHighLight;
	private int highLightCount;
	
	void Awake()
	{
		button = gameObject.GetComponent<UIImageButton>();
		normalSprite = button.normalSprite;
       	pressedSprite = button.pressedSprite;
	}
	
	public void ResetButton()
	{
		button.SetEnable(true);
		button.SetNormalSprite(normalSprite);
	}
	
	public void HighLight()
	{
		isHighLight = true;
		highLightTime = 1.5f;
		highLightCount = 0;
	}
	
	void Update() 
	{
		// The flash is timed by frame count: counts 1 to 4 show the normal sprite, 5 to 9 the
		// pressed one, and 10 resets the counter. One blink is therefore ten frames, and
		// highLightTime ends the whole flash.
		if(isHighLight) {
			highLightCount++;
			if(highLightCount < 5) {
				button.SetNormalSprite(normalSprite);
			} else if(highLightCount < 10) {
				button.SetNormalSprite(pressedSprite);
			} else {
				highLightCount = 0;
			}
			
			highLightTime -= Time.deltaTime;
			if (highLightTime < 0) {
				isHighLight = false;
			}
		}
	}
	
	void OnPress ()
    {
		if(GamePlay.Instance.CanAnswer()) {
			button.SetNormalSprite(pressedSprite);
			button.SetEnable(false);
        	GamePlay.Instance.ChooseAnswer(type);
		}
    }
}
