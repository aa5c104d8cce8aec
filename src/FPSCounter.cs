using UnityEngine;
using System.Collections;

/// <summary>
/// Counter for frames per second
/// </summary>
[RequireComponent(typeof(GUIText))]
public class FPSCounter : MonoBehaviour
{
	/// <summary>
	/// Gets or sets the frames per second.
	/// </summary>
	/// <value>The frames per sec.</value>
	public int FramesPerSec { get; protected set; }
	
	/// <summary>
	/// The frequency to wait before polling the fps
	/// </summary>
	public float frequency = 0.5f;

	/// <summary>
	/// Stats at startup
	/// </summary>
	void Start()
	{
		// Setup calculation coroutine
		StartCoroutine(FPS());
	}

	/// <summary>
	/// Polls the FPS and updates the text in the gui overlay
	/// </summary>
	IEnumerator FPS()
	{
		// Infinite loop executed every "frequency" secs.
		for(;;)
		{
			// Update the FPS
			int lastFrameCount = Time.frameCount;
			float lastTime = Time.realtimeSinceStartup;
			yield return new WaitForSeconds(frequency);
			// realtimeSinceStartup ignores timeScale, so the span is real time. For example, 30
			// frames over 0.5 s gives 60 FPS.
			float timeSpan = Time.realtimeSinceStartup - lastTime;
			int frameCount = Time.frameCount - lastFrameCount;

			// Show FPS
			FramesPerSec = Mathf.RoundToInt(frameCount / timeSpan);
			// RequireComponent guarantees the GUIText exists.
			gameObject.guiText.text = FramesPerSec.ToString() + " FPS";
		}
	}
}
