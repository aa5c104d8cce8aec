/*
 * Once at start, scales a GUIText's pixel offset by DrawingSettings' width multiplier on both
 * axes, so x and y grow by the same factor.
 */
using UnityEngine;

[RequireComponent(typeof(GUIText))]
public class GUITextScaleScript : MonoBehaviour
{
	private GUIText m_Text;
	public bool AllowUpsizing;
	public bool AllowDownsizing;

	private void Start ()
	{
		// Get reference to text
		m_Text = GetComponent<GUIText>();

		// Detect dimensions
		DrawingSettings.DetectDimensions();

		m_Text.pixelOffset = new Vector2(m_Text.pixelOffset.x * DrawingSettings.WidthMultiplier, m_Text.pixelOffset.y * DrawingSettings.WidthMultiplier);
    }
	
	private void Update ()
	{
	}
}
