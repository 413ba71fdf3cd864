using UnityEngine;

/// <summary>
/// Base of every OGEngine plugin. TechMgr adds each plugin to its own "~Name" child object, sets
/// IsCorePlugin and LogEnabled, calls Init for the core plugins and for the enabled optional ones,
/// _RegisterBackdoor when the tester menu opens, and _OnApplicationPause on every pause and resume.
/// </summary>
public class BasePlugin : MonoBehaviour
{
	protected bool m_logEnabled;

	/// <summary>
	/// Core plugins are initialised whatever the OGKey flags say.
	/// </summary>
	public bool IsCorePlugin { get; set; }

	public bool LogEnabled
	{
		get { return m_logEnabled; }
		set { m_logEnabled = value; }
	}

	public virtual void Init()
	{
	}

	/// <summary>
	/// Adds the plugin's section to the backdoor menu.
	/// </summary>
	public virtual void _RegisterBackdoor()
	{
	}

	/// <summary>
	/// Forwarded by TechMgr.OnApplicationPause, so plugins need no OnApplicationPause of their own.
	/// </summary>
	public virtual void _OnApplicationPause(bool pauseStatus)
	{
	}
}
