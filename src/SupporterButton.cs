/*
 * Button that picks one supporter type on press and passes the sprite name it remembered to
 * Supporters.
 */
using UnityEngine;

public class SupporterButton : MonoBehaviour {
    public UIImageButton button;
    public SupporterType type;
	private string spriteName=string.Empty;
	// Use this for initialization
	void Start () {
        button = gameObject.GetComponent<UIImageButton>();
		if(spriteName==string.Empty)
		{
			spriteName=button.normalSprite;
		}
		else
		{
			button.normalSprite=spriteName;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnPress()
    {
        if (Supporters.Instance.CanChooseSupporter(type))
        {
            Supporters.Instance.ChooseSupporter(type,spriteName);
            // After a pick succeeds, the button shows its hover sprite as its normal sprite to
            // mark it as chosen, while Supporters gets the remembered original name.
            button.normalSprite = button.hoverSprite;
        }
    }
}
