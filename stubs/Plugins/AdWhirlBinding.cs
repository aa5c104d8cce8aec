// Stand-in for the banner ad service's native binding: no ads are served here; it prints what it
// was given.
using UnityEngine;

public static class AdWhirlBinding
{
	public static void init(string publisherId)
	{
		Debug.Log("AdWhirlBinding: init with publisher id " + publisherId);
	}

	public static void createBanner(bool onTop)
	{
		Debug.Log("AdWhirlBinding: banner created " + (onTop ? "on top" : "at the bottom"));
	}
}
