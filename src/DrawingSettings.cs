using UnityEngine;

/// <summary>
/// Screen scaling against the 640x960 portrait design size, shared by every GUI script.
/// </summary>
public static class DrawingSettings
{
	public static AVScaleType ScaleType = AVScaleType.Width;
	public static float WidthMultiplier = 1f;
	public static float HeightMultiplier = 1f;

	/// <summary>
	/// 1x1 half-transparent black, stretched over the screen behind menu screens.
	/// </summary>
	public static Texture2D FadeTexture;

	public static void DetectDimensions()
	{
		WidthMultiplier = Screen.width / 640f;
		HeightMultiplier = Screen.height / 960f;

		if (FadeTexture == null)
		{
			FadeTexture = new Texture2D(1,1);
			FadeTexture.SetPixel(0, 0, new Color(0, 0, 0, 0.5f));
			FadeTexture.Apply();
		}
	}
}
