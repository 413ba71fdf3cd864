/// <summary>
/// OGStats' model, kept by the datastore: the player's id, made once and kept, the number of
/// starts, and the app time summed over all of them.
/// </summary>
public class OGStatsDb
{
	public string userGuid = string.Empty;
	public int numOfSessions;
	public float appTimeInSeconds;
}
