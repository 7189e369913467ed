/*
 * Talks to the question and user servers and turns their JSON replies into QuestionEntity and
 * UserInfo objects. Each public request starts a coroutine on this persistent singleton, waits for
 * the WWW request and passes the result to a callback. Question loading falls back to the bundled
 * question_list resource on a request error, an empty body or an unmatched result code. User
 * requests post hashKey and an action field to userURL and read a users array.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;

public class HttpRequest : MonoBehaviour {
	
	/// <summary>
	/// Each callback receives an error code, an error message and the parsed result.
	/// </summary>
	public delegate void GetDataCallback(string errorCode, string errmsg, List<QuestionListEntity> questionListEntity);
	public delegate void GetPlayerCallBack(string errorCode, string errmsg, UserInfo player);
	public delegate void GetUsersCallBack(string errorCode, string errmsg, List<UserInfo> users);
	
	public string requestURL;
	public string userURL;
	public string hashKey;
	
	private static HttpRequest instance;
	private static Dictionary<string, int> ce;
	
	/// <summary>
	/// On first access, finds the scene object named HttpRequest or instantiates the
	/// Prefabs/HttpRequest resource. Later accesses reuse the cached component.
	/// </summary>
	public static HttpRequest Instance {
		get {
			if (instance == null) {
			    GameObject instanceObj = GameObject.Find("HttpRequest");
			    if (instanceObj == null) {
			    	instanceObj = (GameObject)Instantiate(Resources.Load("Prefabs/HttpRequest"));
			        instanceObj.name = "HttpRequest";
			    }
			    instance = instanceObj.GetComponent<HttpRequest>();
			}

			return instance;
		}
	}
	
	void Awake ()
	{
		// Keeps the object, and so its running coroutines, across scene loads. Assigning instance
		// here makes a scene copy the singleton.
		DontDestroyOnLoad(this);
		instance = this;
	}
	
	/// <summary>
	/// Reads a TextAsset from Resources/LocalData and joins its lines with no separator, dropping
	/// the line breaks that JSON does not need. A missing resource leaves contentText null, and the
	/// .text access throws.
	/// </summary>
	public string LoadLocalJsonString(string fileName)
	{
		StringReader stringReader= null;
		string jsonStr = string.Empty;
		
		TextAsset contentText = (TextAsset)Resources.Load("LocalData/" + fileName, typeof(TextAsset));
		stringReader = new StringReader(contentText.text);
        if (stringReader == null) {
        } else {
            string line;
            while ((line = stringReader.ReadLine()) != null) {
            	jsonStr += line;
            }
        }
        
		return jsonStr;
	}
	
	public void LoadLocalData(GetDataCallback callback)
	{
		string response = LoadLocalJsonString("question_list");
		GetQuestionData(response, callback);
	}
	
	public void LoadServerData(GetDataCallback callback)
	{
		StartCoroutine(RequestGetQuestions(callback));
	}
	
	public IEnumerator RequestGetQuestions(GetDataCallback callback)
	{
		// The hash key goes in the query string of a GET request.
		WWW www = new WWW(requestURL + "?hashKey=" + hashKey);
		yield return www;
		
		// A transport error or an empty body switches to the local question list; the same
		// callback receives either result.
		if (www.error == null && www.text != string.Empty) {
			GetQuestionData(www.text, callback);
		} else {
			LoadLocalData(callback);
		}
		
		www.Dispose();
	}
	
	/// <summary>
	/// Expects a root object holding result.code and info.questions. Each question needs code and
	/// level as integer strings, plus question, right_answer, answers and audio.
	/// </summary>
	public void GetQuestionData(string response, GetDataCallback callback)
	{
		IDictionary data = Json.Deserialize(response) as IDictionary;
		IDictionary resultData = (IDictionary)data["result"];
	    IDictionary infoData = (IDictionary)data["info"];
		
		if (resultData["code"].ToString() == "00000") {
			List<QuestionListEntity> listQuestionList = new List<QuestionListEntity>();
		    // All questions go into one QuestionListEntity, so on success the callback's list has
		    // exactly one element.
		    QuestionListEntity questionListEntity = new QuestionListEntity();
		    
			IList questions = (IList)infoData["questions"];
		    foreach(IDictionary question in questions) {
		    	QuestionEntity questionEntity = new QuestionEntity();
		    	questionEntity.code = int.Parse(question["code"].ToString());
		    	questionEntity.level = int.Parse(question["level"].ToString());
		    	questionEntity.question = question["question"].ToString();
		    	// Matching ignores case. Any other letter leaves rightAnswer at its default,
		    	// AnswerType.None.
		    	switch (question["right_answer"].ToString().ToUpper()) {
		    	case "A":
		    		questionEntity.rightAnswer = AnswerType.A;
		    		break;
		    	case "B":
		    		questionEntity.rightAnswer = AnswerType.B;
		    		break;
		    	case "C":
		    		questionEntity.rightAnswer = AnswerType.C;
		    		break;
		    	case "D":
		    		questionEntity.rightAnswer = AnswerType.D;
		    		break;
		    	}
		    	
		    	IList answers = (IList)question["answers"];
		    	int count = 0;
		    	// Four slots are allocated. More than four answers throws
		    	// IndexOutOfRangeException, and fewer leave the remaining slots null.
		    	questionEntity.answers = new string[4];
		    	foreach(IDictionary answer in answers) {
		    		questionEntity.answers[count] = answer["answer"].ToString();
		    		count++;
		    	}
				questionEntity.audio = question["audio"].ToString();
		    	questionListEntity.questions.Add(questionEntity);
		    }
		    listQuestionList.Add(questionListEntity);
			callback(string.Empty, string.Empty, listQuestionList);
			
		} else {
			LoadLocalData(callback);
		}
	}
	
	public void UserLogin(UserInfo player, GetPlayerCallBack callback)
	{
		StartCoroutine(OnUserLogin(player, callback));
	}
	
	/// <summary>
	/// Posts the player's uid, email, avatar and name with action login, then reads only the first
	/// entry of the users array.
	/// </summary>
	private IEnumerator OnUserLogin(UserInfo player, GetPlayerCallBack callback)
	{
		WWWForm form = new WWWForm();
		form.AddField("hashKey", hashKey);
		form.AddField("action", "login");
		form.AddField("uid", player.uid);
		form.AddField("email", player.email);
		form.AddField("avatar", player.avatar);
		form.AddField("name", player.userName);
		
        WWW www = new WWW(userURL, form);
		yield return www;
		
		UserInfo user = null;
		if (www.error == null) {
			IDictionary dict = Json.Deserialize(www.text) as IDictionary;
			IList resultData = (IList)dict["users"];
			
			IDictionary data = (IDictionary)resultData[0];
			user = new UserInfo();
			user.uid = data["uid"].ToString();
			user.userName = data["name"].ToString();
			user.avatar = data["avatar"].ToString();
			// int.Parse throws on a non-integer coin or rank, which ends the coroutine before the
			// callback runs.
			user.score = int.Parse(data["coin"].ToString());
			user.rank = int.Parse(data["rank"].ToString());
			user.email = data["email"].ToString();
		} 
		
		// The error arguments are null even after a request error; here a null user is the only
		// failure signal.
		callback(null, null, user);
		www.Dispose();
	}
	
	public void UpdateScore(UserInfo player, int addScore, GetPlayerCallBack callback)
	{
		StartCoroutine(OnUpdateScore(player, addScore, callback));
	}
	
	/// <summary>
	/// Posts the uid and the coin amount to add with action update. On error the callback gets
	/// ER1000; otherwise it runs once per user in the reply.
	/// </summary>
	private IEnumerator OnUpdateScore(UserInfo player, int addScore, GetPlayerCallBack callback)
	{
		WWWForm form = new WWWForm();
		form.AddField("hashKey", hashKey);
		form.AddField("action", "update");
		form.AddField("uid", player.uid);
		form.AddField("coin", addScore);
		
        WWW www = new WWW(userURL, form);
		yield return www;
		
		if (www.error != null) {
			callback("ER1000", "Error when update score", null);
		} else {
			IDictionary dict = Json.Deserialize(www.text) as IDictionary;
			IList resultData = (IList)dict["users"];
			
			// A reply with several users calls the callback several times, and an empty array
			// never calls it.
			foreach(IDictionary data in resultData) {
				UserInfo user = new UserInfo();
				user.uid = data["uid"].ToString();
				user.userName = data["name"].ToString();
				user.avatar = data["avatar"].ToString();
				user.score = int.Parse(data["coin"].ToString());
				user.rank = int.Parse(data["rank"].ToString());
				user.email = data["email"].ToString();
				callback(null, null, user);
			}
		} 
		
		www.Dispose();
	}
	
	public void GetTopUser(int limit, GetUsersCallBack callback)
	{
		StartCoroutine(OnGetTopUser(limit, callback));
	}
	
	/// <summary>
	/// Posts the limit as lmt with action top and returns every user from the reply in one list. On
	/// error it reports E1000 with a null list.
	/// </summary>
	private IEnumerator OnGetTopUser(int limit, GetUsersCallBack callback)
	{
		WWWForm form = new WWWForm();
		form.AddField("hashKey", hashKey);
		form.AddField("action", "top");
		form.AddField("lmt",  limit);
		
        WWW www = new WWW(userURL, form);
		yield return www;
		
		if (www.error != null) {
			callback("E1000", "Error when get top user", null);
		} else {
			IDictionary dict = Json.Deserialize(www.text) as IDictionary;
			IList resultData = (IList)dict["users"];
			
			List<UserInfo> users = new List<UserInfo>();
			foreach(IDictionary data in resultData) {
				UserInfo user = new UserInfo();
				user.uid = data["uid"].ToString();
				user.userName = data["name"].ToString();
				user.avatar = data["avatar"].ToString();
				user.score = int.Parse(data["coin"].ToString());
				user.rank = int.Parse(data["rank"].ToString());
				user.email = data["email"].ToString();
				users.Add(user);
			}
			
			callback(null, null, users);
		} 
		
		www.Dispose();
	}
	
	public void GetUserInfo(int uid, GetPlayerCallBack callback)
	{
		StartCoroutine(OnGetUserInfo(uid, callback));
	}
	
	/// <summary>
	/// Same request shape as the update request, but with action get and a numeric uid. Errors
	/// report E1000 with the top-user message text.
	/// </summary>
	private IEnumerator OnGetUserInfo(int uid, GetPlayerCallBack callback)
	{
		WWWForm form = new WWWForm();
		form.AddField("hashKey", hashKey);
		form.AddField("action", "get");
		form.AddField("uid", uid);
		
        WWW www = new WWW(userURL, form);
		yield return www;
		
		if (www.error != null) {
			callback("E1000", "Error when get top user", null);
		} else {
			IDictionary dict = Json.Deserialize(www.text) as IDictionary;
			IList resultData = (IList)dict["users"];
			
			foreach(IDictionary data in resultData) {
				UserInfo user = new UserInfo();
				user.uid = data["uid"].ToString();
				user.userName = data["name"].ToString();
				user.avatar = data["avatar"].ToString();
				user.score = int.Parse(data["coin"].ToString());
				user.rank = int.Parse(data["rank"].ToString());
				user.email = data["email"].ToString();
				callback(null, null, user);
			}
		} 
		
		www.Dispose();
	}
}
