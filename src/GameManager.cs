/*
 * Shared game data: a static current player and asset bundle, plus lists of friends and high
 * scores.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameManager {
   public static UserInfo player;
   public static AssetBundle  assetBundle=null;
   public  List<UserInfo> friends;
   public  List<UserInfo> highScores;
	void Start () {
	
	}
	
	void Update () {
	
	}
}
