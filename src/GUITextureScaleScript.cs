/*
 * Waits until the GUITexture has a texture, then scales its pixel inset position and size once by
 * DrawingSettings' width multiplier, using width for both axes so the aspect ratio is kept.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(GUITexture))]
public class GUITextureScaleScript : MonoBehaviour
{
	private GUITexture m_Texture;

	public bool AllowUpsizing;
	public bool AllowDownsizing;

	private IEnumerator Start ()
	{
		// Get component
		m_Texture = GetComponent<GUITexture>();
		
		// Wait until texture is loaded
		while (m_Texture.texture == null)
		{
			// Checked once per frame; if no texture is ever assigned, the coroutine keeps waiting
			// and nothing is scaled.
			yield return new WaitForEndOfFrame();
		}
		
		// Store sizes
		float width = m_Texture.pixelInset.width;
		float height = m_Texture.pixelInset.height;
		
		// Detect dimensions
		DrawingSettings.DetectDimensions();
		
		// Set new position and size
		m_Texture.pixelInset = new Rect(m_Texture.pixelInset.x * DrawingSettings.WidthMultiplier, m_Texture.pixelInset.y * DrawingSettings.WidthMultiplier, width * DrawingSettings.WidthMultiplier, height * DrawingSettings.WidthMultiplier);
	}
	
	private void Update()
	{
	}
}
