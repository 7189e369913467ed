/*
 * BaseSpriteEffect subclass that registers itself as the static Instance in Start.
 */
using UnityEngine;

public class LevelUpEffect : BaseSpriteEffect {	
	public static LevelUpEffect Instance;
	
	void Start()
	{
		Instance = this;
	}
}
