using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using LitJson;

/// <summary>
/// Sends the game's analytics to the game's analytics server (OGKey.OGAnalyticsServerUrl): the
/// player's stats, the analytics GameDb records and m_autoDb, as one JSON post. With its flag off
/// every call returns at once.
/// </summary>
public class OGAnalytics : BasePlugin
{
	/// <summary>
	/// The datastore's AnalyticsAutoDB; set by Init, so null while the plugin is off.
	/// </summary>
	public AnalyticsAutoDB m_autoDb;

	public override void Init()
	{
		m_autoDb = TechMgr.Datastore.GetModel<AnalyticsAutoDB>();
	}

	/// <summary>
	/// Marks the player as a person, not an automated test run.
	/// </summary>
	public void ConfirmImNotRobot()
	{
		if (!OGKey.EnableAllTech || !OGKey.EnableOGAnalyticsServer)
		{
			return;
		}

		if (!m_autoDb.imNotRobot)
		{
			m_autoDb.imNotRobot = true;
			TechMgr.Datastore.SaveModelToDisk<AnalyticsAutoDB>();
		}
	}

	/// <summary>
	/// Posts the data as it is now; the answer is only logged.
	/// </summary>
	public void PostDataToServer()
	{
		if (!OGKey.EnableAllTech || !OGKey.EnableOGAnalyticsServer)
		{
			if (m_logEnabled)
			{
				Debug.Log("[OGAnalytics] PostDataToServer :: EnableAllTech or EnableOGAnalyticsServer == false");
			}
			return;
		}

		StartCoroutine(PostData(BuildData()));
	}

	private string BuildData()
	{
		JsonWriter writer = new JsonWriter();
		writer.WriteObjectStart();
		writer.WritePropertyName("sku");
		writer.Write(OGKey.Sku);
		writer.WritePropertyName("appVersion");
		writer.Write(OGKey.AppVersion);
		writer.WritePropertyName("userGuid");
		writer.Write(TechMgr.Stats.db.userGuid);
		writer.WritePropertyName("numOfSessions");
		writer.Write(TechMgr.Stats.db.numOfSessions);
		writer.WritePropertyName("appTimeInSeconds");
		writer.Write(TechMgr.Stats.AccumAppTimeInSeconds);
		writer.WritePropertyName("gameDb");
		JsonMapper.ToJson(TechMgr.Datastore.GameDb, writer);
		writer.WritePropertyName("autoDb");
		JsonMapper.ToJson(m_autoDb, writer);
		writer.WriteObjectEnd();
		return writer.ToString();
	}

	private IEnumerator PostData(string data)
	{
		Dictionary<string, string> headers = new Dictionary<string, string>();
		headers.Add("Content-Type", "application/json");
		WWW www = new WWW(OGKey.OGAnalyticsServerUrl, Encoding.UTF8.GetBytes(data), headers);

		yield return www;

		if (!string.IsNullOrEmpty(www.error))
		{
			Debug.LogWarning("[OGAnalytics] PostDataToServer :: www.error = " + www.error);
		}
		else if (m_logEnabled)
		{
			Debug.Log("[OGAnalytics] PostDataToServer :: posted " + data.Length + " chars");
		}
	}
}
