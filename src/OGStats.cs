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
