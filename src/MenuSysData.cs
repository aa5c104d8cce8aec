using UnityEngine;
using System.Collections;

public class MenuSysData : MonoBehaviour
{
	public static MenuSysData Instance;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Plays the achievement sound when an achievement is awarded.
	/// </summary>
	public IEnumerator ShowAchievement()
	{
		AudioManager.Manager.PlaySound(AudioManager.Manager.MenuAchievement);
		yield return null;
	}
}
