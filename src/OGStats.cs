using UnityEngine;
using LitJson;

/// <summary>
/// Called with the app time as a whole number of seconds. The minute delegate gets whole minutes.
/// </summary>
public delegate void OnEverySecondDelegate (int appTimeInSecond);

public delegate void OnEveryMinuteDelegate (int appTimeInMinute);

public interface IOGStats
{
	OnEverySecondDelegate onEverySecondDelegate { get; set; }
	OnEveryMinuteDelegate onEveryMinuteDelegate { get; set; }

	bool LogEnabled { get; set; }
	void Init();
	OGStatsDb db { get; }

	void PrintStats ();

	void ShowFPS ();
	void ShowMemory ();
	void ChangeColor();

	/// <summary>
	/// A float, while the accumulated and session counters are whole ints.
	/// </summary>
	float AppTimeInSeconds { get; }
	
	int AccumAppTimeInSeconds { get; }
	int AccumAppTimeInMinutes { get; }

	int	CurrentSessionTimeInSeconds { get ; }
	int	CurrentSessionTimeInMinutes { get; }
}

/// <summary>
/// Counts the player's sessions and app time into OGStatsDb. Init makes the userGuid on the first
/// start and counts one session per start; the frame loop adds each frame's time to the stored app
/// time.
/// </summary>
public class OGStats : BasePlugin
{
	private OGStatsDb m_db;

	public OGStatsDb db
	{
		get { return m_db; }
	}

	public int AccumAppTimeInSeconds
	{
		get { return (int)m_db.appTimeInSeconds; }
	}

	public override void Init()
	{
		m_db = TechMgr.Datastore.GetModel<OGStatsDb>();
		if (string.IsNullOrEmpty(m_db.userGuid))
		{
			m_db.userGuid = System.Guid.NewGuid().ToString();
		}
		m_db.numOfSessions++;
		TechMgr.Datastore.SaveModelToDisk<OGStatsDb>();

		if (m_logEnabled)
		{
			Debug.LogFormat("[OGStats] userGuid:{0} session:{1} appTime:{2:F0}s", m_db.userGuid, m_db.numOfSessions, m_db.appTimeInSeconds);
		}
	}

	void Update()
	{
		m_db.appTimeInSeconds += Time.deltaTime;
	}
}
