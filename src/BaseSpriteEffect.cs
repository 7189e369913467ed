/*
 * Draws one texture with immediate-mode GUI as a rising banner that can fade in and grow. Emit
 * picks a texture and resets the animation state. OnUpdate advances that state each frame after an
 * optional delay, and Draw renders it from OnGUI. The banner moves for totalMovingTime seconds,
 * holds for stopTime, and then OnStop ends it. Subclasses can override each step.
 */
using UnityEngine;

public class BaseSpriteEffect : MonoBehaviour {

	public Texture2D[] textures;
	protected Texture2D texture;
	public float delayTime = 0;
	protected float delay = 0;
	protected float alphaByTime;
	protected float scaleByTime;
	
	public float totalMovingTime = 5;
	public float stopTime = 3;
	public float widthPercent = 0.25f;
	public float heightScale = 0.66f;
	public float centerPercent = 0.5f;
	public float startPercent = 1f;
	public float endTopPercent = 0.25f;
	public float startScale = 1f;
	public float startAlpha = 1f;
	
	protected float passedTime = 0;
	protected bool isDrawing = false;
	protected float top = 0;
	
	public virtual void Emit()
	{
		Emit(0);
	}
	
	
	public virtual void Emit(int index)
	{
		
		// An Emit while the effect is drawing is ignored, so a running effect is not restarted.
		if (isDrawing == false) {
            delay = delayTime;
            texture = textures[index];
            isDrawing = true;
            passedTime = 0;
            top = Screen.height * startPercent;
            scaleByTime = startScale;
            alphaByTime = startAlpha;
		} 
	}
	
	void Update()
	{
		OnUpdate();	
	}
	
	public virtual void OnUpdate ()
	{
		if (isDrawing == true) {
        	if (delay > 0) {
            	delay -= Time.deltaTime;
                return;
        	}
			passedTime += Time.deltaTime;
			
			if (passedTime <= totalMovingTime) {
				// Moves top from startPercent to endTopPercent of the screen height over
				// totalMovingTime. With the defaults on a 600-pixel screen, it climbs 450 pixels
				// in 5 seconds, 90 per second.
				top -= Screen.height * (startPercent - endTopPercent) / totalMovingTime * Time.deltaTime;
				// Scale and alpha rise at 1 per totalMovingTime while below 1. From the default 1
				// they stay fixed; from 0.5 they reach 1 halfway through the motion.
				if (scaleByTime < 1) {
					scaleByTime += (Time.deltaTime / totalMovingTime);
				}
				if (alphaByTime < 1) {
					alphaByTime += (Time.deltaTime / totalMovingTime);
				}
			} else if (passedTime > totalMovingTime + stopTime) {
				OnStop();
			}
		}	
	}
	
	public virtual void OnStop()
	{
		isDrawing = false;
	}
	
	void OnGUI () 
	{
        if (CanShowEffect() == true) {
            GUI.depth = 50;
            Draw();
        } 
    }
	
	public virtual void Draw()
	{
		if (isDrawing == true) {
			if (delay > 0)
                return;
			Color tempColor = GUI.color;
			tempColor.a = alphaByTime;
			GUI.color = tempColor;
			Rect rect;
			rect = new Rect();
			rect.width = Screen.width * widthPercent * scaleByTime;
			rect.height = rect.width * heightScale;
			rect.y = top;
			// Centres the texture on centerPercent of the screen width; its height follows the
			// width through heightScale.
			rect.x = centerPercent * Screen.width - rect.width / 2;
			GUI.DrawTexture(rect, texture);
			
			// Restores full alpha so that later GUI drawing in the same frame is not faded.
			tempColor.a = 1;
            GUI.color = tempColor;
		}
	}
	
	public float GetTotalTime()
	{
		return totalMovingTime + stopTime;
	}
	
	public static bool CanShowEffect()
	{
		return true;
	}
	
	public virtual void Stop() {
		isDrawing = false;
	}
}
