using UnityEngine;
using System.Runtime.InteropServices;

#if UNITY_IOS
public class iOSUtils
{
	//define message here
	[DllImport ("__Internal")]
	private static extern void _initGameCenter(string leaderBoardID, string achivmentID);
	[DllImport ("__Internal")]
	private static extern void _submitHighScore(int score);
	[DllImport ("__Internal")]
	private static extern void _showLeaderboard();
	[DllImport ("__Internal")]
	private static extern void _showRateMe (string appName, string url);
	[DllImport ("__Internal")]
	private static extern void _shareMessage (string messsage);
	
	public static string LEADER_BOARD_ID = "millionaire_high_score";
	public static string ACHIVMENT_ID;
	
	public static void Init(){
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			_initGameCenter(LEADER_BOARD_ID,ACHIVMENT_ID);
		}
	}	
	//LEADERBOARD
	public static void ShowLeaderboard(){
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			_showLeaderboard();
		}
	}
	public static void SubmitHighScore(int score){
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			_submitHighScore(score);
		}
	}
	
	public static void ShowRateMe(string appName, string url){
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			_showRateMe(appName, url);
		}
	}

	public static void ShareMessage(string message){
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			_shareMessage(message);
		}
	}
}
#endif

public enum SupportType
{
    Support50,
    SupportAudience,
    SupportPro,
    SupportCall,
    SupportStop
}

public enum SupporterType
{
    One,
    Two,
    Three,
    Four,
    Five,
    Six
}

public enum EffectName
{
    Firework,
    LevelUp,
    GotTarget,
    Victory
}

public enum ItemState{
	owner,
	locked,
	equiped,
}
