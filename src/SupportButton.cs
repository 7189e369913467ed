/*
 * Starts disabled. On press, it selects its support type in GamePlay if GamePlay allows that type.
 */
using UnityEngine;

public class SupportButton : MonoBehaviour {

    public SupportType type;
	// Use this for initialization
	void Start () {
        gameObject.GetComponent<UIImageButton>().SetEnable(false);
	}

    void OnPress()
    {
		if (GamePlay.Instance.CanUseSupport(type))
        GamePlay.Instance.ChooseSupport(type);
    }
}
