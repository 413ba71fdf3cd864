using UnityEngine;

/// <summary>
/// Remote config. Config holds the bundled defaults of RemoteConfig; plugins read it on every
/// check, so values changed at run time (e.g. by backdoor buttons) take effect at once.
/// </summary>
public class OGRemote : BasePlugin
{
	/// <summary>
	/// Raised after the config was refreshed.
	/// </summary>
	public delegate void OnRemoteConfigRefreshedDelegate();

	private RemoteConfig m_config = new RemoteConfig();

	public RemoteConfig Config
	{
		get { return m_config; }
	}
}
