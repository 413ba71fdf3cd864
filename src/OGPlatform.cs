using UnityEngine;

/// <summary>
/// The platform the game runs on. Anything other than an iPhone player, the editor included, counts
/// as Android.
/// </summary>
public static class OGPlatform
{
	public static bool IsIOS
	{
		get { return Application.platform == RuntimePlatform.IPhonePlayer; }
	}
}
