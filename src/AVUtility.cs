/*
 * Static helpers: open a URL through Application.OpenURL, and write an int with comma thousands
 * separators.
 */
using System.Globalization;
using UnityEngine;

public static class AVUtility
{
	public static void OpenURL(string url)
	{
		Application.OpenURL(url);
	}

	/// <summary>
	/// 12345 gives "12,345".
	/// </summary>
	public static string NumberWithCommas(int number)
	{
		return number.ToString("#,0", CultureInfo.InvariantCulture);
	}
}
