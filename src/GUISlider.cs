/*
 * Scales a design-space rectangle to screen space using the DrawingSettings multipliers, turns
 * touches inside a padded hit area into a slider position from 0 to 1, and draws a track with a
 * thumb placed at that position. The constructor calls DetectDimensions and then caches the scaled
 * area. After that, UpdateSlider takes touch input and OnGUI draws, both reading the same cached
 * area and the same position.
 */
using UnityEngine;

[System.Serializable]
public class GUISlider  
{
	public SmartTexture2D sliderTex,
			 thumbTex;
	
	Rect displayArea;
	public Rect targetRect;
	
	public float	paddingX = 80f,
			paddingY = 80f;
	
	float _sliderPos;
		
	public GUISlider (SmartTexture2D slider, SmartTexture2D thumb, Rect targetRect)
	{
		this.sliderTex = slider;
		this.thumbTex  = thumb;
			
		DrawingSettings.DetectDimensions();
			
		// A rect at x=100, width=200 with WidthMultiplier 2 covers 200 to 600.
		this.displayArea = new Rect(targetRect.x * DrawingSettings.WidthMultiplier,targetRect.y * DrawingSettings.HeightMultiplier, targetRect.width * DrawingSettings.WidthMultiplier, targetRect.height * DrawingSettings.HeightMultiplier);
	}
	
		public float sliderPos
	{
		get
		{
			return this._sliderPos;
		}
		
		set
		{
			this._sliderPos = value;
		}
	}
	
	
	public void UpdateSlider(Vector2 touchData)
	{
		// The hit area grows by half the padding on each side, so with the default 80 it reaches
		// 40 pixels past every edge of the track.
		var touchSlider = new Rect(displayArea.x - paddingX / 2,displayArea.y - paddingY / 2, displayArea.width + paddingX, displayArea.height + paddingY);
		
		if(touchSlider.Contains(touchData))
		{
			// For example, with x=200, width=400 and a touch at x=300 the position is 0.25. A
			// touch at x=180 inside the padding gives -0.05, which the clamp raises to 0.
			sliderPos = (touchData.x - displayArea.x) / (displayArea.width );
			sliderPos = Mathf.Clamp(sliderPos,0.0f,1.0f);
		}
	}
	
	public void OnGUI(float heightOffset)
	{
		GUI.DrawTexture(new Rect(displayArea.x, heightOffset + displayArea.y, displayArea.width, displayArea.height), sliderTex.Texture);
		
		// Both thumb sides are scaled by HeightMultiplier. The thumb is centred horizontally on
		// the slider position and vertically on the middle of the track.
		GUI.DrawTexture(new Rect((displayArea.width * sliderPos) + displayArea.x - (thumbTex.Texture.width * DrawingSettings.HeightMultiplier) / 2, heightOffset + displayArea.y + displayArea.height / 2 - (thumbTex.Texture.height * DrawingSettings.HeightMultiplier) / 2, thumbTex.Texture.width * DrawingSettings.HeightMultiplier, thumbTex.Texture.height * DrawingSettings.HeightMultiplier), thumbTex.Texture);
		
		}
	
	
}
