// Stand-in for the house ad service: it shows no ads; closing the full-screen ad is printed.
using UnityEngine;

public class AVHouseAdManager
{
	public static AVHouseAdManager Manager = new AVHouseAdManager();

	public void DestroyFullScreenAd()
	{
		Debug.Log("AVHouseAdManager: full-screen ad closed");
	}
}
