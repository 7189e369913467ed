// Stand-in for the NGUI widgets and iTween, not those libraries: only the members the game's
// scripts call. There is no renderer, so a widget keeps what it would show and a fade does nothing.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;
	public bool isEnabled = true;

	public void SetEnable(bool enable) { isEnabled = enable; }
	public void SetNormalSprite(string sprite) { normalSprite = sprite; }
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISlider : MonoBehaviour
{
	public float sliderValue;
}

public class UIInput : MonoBehaviour
{
	public string text = "";
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

/// <summary>Host-facing: NGUI's event camera passes on a touch as these messages.</summary>
public static class UICamera
{
	public static void Touch(GameObject target)
	{
		UIImageButton button = target.GetComponent<UIImageButton>();
		if (!target.activeInHierarchy || (button != null && !button.isEnabled)) {
			return;
		}
		target.SendMessage("OnPress", true);
		target.SendMessage("OnPress", false);
		target.SendMessage("OnClick");
	}
}

public static class iTween
{
	public static void FadeTo(GameObject target, float alpha, float time) { }
}
