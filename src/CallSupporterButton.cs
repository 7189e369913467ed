/*
 * Supporter-pick button. Start remembers the button's normal sprite, or reapplies a stored one. A
 * press, if CallSupporters accepts this supporter type, submits it with that sprite as the avatar
 * and shows the hover sprite as the normal one.
 */
using UnityEngine;

public class CallSupporterButton : MonoBehaviour {
	
	public UIImageButton button;
	public SupporterType type;
	
	private string spriteName = "";
	
	// Use this for initialization
	void Start () {
		button = gameObject.GetComponent<UIImageButton>();
		
		if(spriteName == "") {
			spriteName = button.normalSprite;
		} else {
			button.normalSprite = spriteName;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnPress ()
    {
		if(CallSupporters.Instance.CanChooseSupporter(type)) {
        	CallSupporters.Instance.ChooseSupporter(type, spriteName);
			button.normalSprite = button.hoverSprite;
		}
    }
}
