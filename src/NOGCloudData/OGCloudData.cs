using System.Collections.Generic;

namespace NOGCloudData
{
	/// <summary>
	/// The error defaults to empty, and data defaults to an empty string or a null dictionary.
	/// </summary>
	public delegate void GetMultipleUserDataDelegate(string error = "", Dictionary<string, string> data = null);
	public delegate void GetUserDataDelegate(string error = "", string data = "");
	public delegate void OnRequestComplete(string error, string value = "");
	public delegate void PutMultipleUserDataDelegate(string error = "");
	public delegate void PutUserDataDelegate(string error = "");

	public interface IOGCloudData
	{
		void PutUserData(string key, string data, PutUserDataDelegate onPutUserDataComplete);
		void GetUserData(string key, GetUserDataDelegate onGetUserDataComplete);
		/// <summary>
		/// The multiple-key calls handle several keys with one callback.
		/// </summary>
		void PutMultipleUserData(Dictionary<string, string> data, PutMultipleUserDataDelegate onPutMultipleUserDataComplete);
		void GetMultipleUserData(List<string> keys, GetMultipleUserDataDelegate onGetMultipleUserDataComplete);
	}

	/// <summary>
	/// Player data kept in the cloud. Off in this game (OGKey.EnableOGCloudData), so TechMgr only
	/// creates it and forwards its pauses.
	/// </summary>
	public class OGCloudData : BasePlugin
	{
	}
}
