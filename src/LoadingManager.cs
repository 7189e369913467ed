using UnityEngine;

public class LoadingManager : MonoBehaviour {
	
	public static LoadingManager Instance;
	
	public GameObject loading;
	
	void Awake()
	{
		Instance = this;
	}
	
	public void Show(bool isShow)
	{
		loading.SetActive(isShow);
	}
}
