// Stand-in for the social-network service: nothing is sent anywhere; a post is printed.
using UnityEngine;

public class AVFacebookUnity
{
	public static AVFacebookUnity Instance = new AVFacebookUnity();

	public void CovertPost(string message)
	{
		Debug.Log("AVFacebookUnity: post \"" + message + "\"");
	}

	/// <summary>
	/// The link that posts carry.
	/// </summary>
	public string AddLink()
	{
		return "http://games.example/";
	}
}
