using System.Collections.Generic;

/// <summary>
/// Analytics the plugins record by themselves, kept by the datastore and sent with every
/// OGAnalytics post: the tuner set the player was given, whether a person plays, and the GIFs
/// recorded and uploaded.
/// </summary>
public class AnalyticsAutoDB
{
	/// <summary>
	/// One GIF made by OGGIF; url and uploadTimeInSecond are filled once it is uploaded.
	/// </summary>
	public class GIFData
	{
		public string fileName = string.Empty;
		public string url = string.Empty;
		public int RecordingTimeInSecond;
		public int savingTimeInSecond;
		public int uploadTimeInSecond;
		public float fileSizeInMB;
	}

	/// <summary>
	/// -1 until OGTuner picks a set: a new player gets a random set, kept from then on.
	/// </summary>
	public int tunerSelectedSetOrder = -1;
	public int tunerSelectedDifficultyLevel;

	/// <summary>
	/// Set by OGAnalytics.ConfirmImNotRobot once a level was played to its end, so the server can
	/// leave out automated test runs.
	/// </summary>
	public bool imNotRobot;

	public List<GIFData> GIFDataList = new List<GIFData>();
}
