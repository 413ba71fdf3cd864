using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using LitJson;

/// <summary>
/// Keeps the data models (GameDb, OGStatsDb, AnalyticsAutoDB, FacebookDb, GeoipDb...). A model is a
/// plain class with public fields and a parameterless constructor, stored with LitJson as
/// "TypeName.json" under Application.persistentDataPath. GetModel loads it once and then hands out
/// the same object, so changes made through it are what SaveModelToDisk writes. Every cached model
/// is saved when the app pauses; TechMgr calls this plugin last.
/// </summary>
public class OGDatastore : BasePlugin
{
	private Dictionary<Type, object> m_cache = new Dictionary<Type, object>();

	public GameDb GameDb
	{
		get { return GetModel<GameDb>(); }
	}

	/// <summary>
	/// The cached model, else the one saved on disk, else a new one.
	/// </summary>
	public T GetModel<T>() where T : new()
	{
		object model;
		if (!m_cache.TryGetValue(typeof(T), out model))
		{
			model = LoadModelFromDisk<T>();
			m_cache[typeof(T)] = model;
		}
		return (T)model;
	}

	public void SaveModelToDisk<T>() where T : new()
	{
		SaveToDisk(typeof(T), GetModel<T>());
	}

	public void _PrintModelFromCache<T>() where T : new()
	{
		Debug.Log("[OGDatastore] " + typeof(T).Name + " = " + JsonMapper.ToJson(GetModel<T>()));
	}

	public override void _OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus)
		{
			foreach (KeyValuePair<Type, object> pair in m_cache)
			{
				SaveToDisk(pair.Key, pair.Value);
			}
		}
	}

	private static string ModelPath(Type type)
	{
		return Path.Combine(Application.persistentDataPath, type.Name + ".json");
	}

	private T LoadModelFromDisk<T>() where T : new()
	{
		string path = ModelPath(typeof(T));
		if (File.Exists(path))
		{
			if (m_logEnabled)
			{
				Debug.Log("[OGDatastore] Loaded " + path);
			}
			return JsonMapper.ToObject<T>(File.ReadAllText(path));
		}
		return new T();
	}

	private void SaveToDisk(Type type, object model)
	{
		string path = ModelPath(type);
		File.WriteAllText(path, JsonMapper.ToJson(model));
		if (m_logEnabled)
		{
			Debug.Log("[OGDatastore] Saved " + path);
		}
	}
}
