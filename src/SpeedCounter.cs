using UnityEngine;

/// <summary>
/// Displays a speed text
/// </summary>
[RequireComponent(typeof(GUIText))]
public class SpeedCounter : MonoBehaviour
{
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start()
	{
	}

	/// <summary>
	/// Update the shown speed.
	/// </summary>
	void Update()
	{
		// Rewritten every frame. RequireComponent ensures the GUIText exists.
		gameObject.guiText.text = "Speed: " + GameData.PlayerRunSpeed;
	}
}
