using UnityEngine;

// Interface of RemoteConfig
public interface IOGRemote {
	/// <summary>
	/// Callback for config refresh. Config, below, gives the static config.
	/// </summary>
	OGRemote.OnRemoteConfigRefreshedDelegate onRemoteConfigRefreshedDelegate { get; set; }

	void Init ();
	
	bool LogEnabled { get; set; }
	RemoteConfig Config { get; } // get static remote config

	bool DownloadLiveConfigIfNeeded ();
}
