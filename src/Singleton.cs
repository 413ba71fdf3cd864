using UnityEngine;

/// <summary>
/// One instance of T per world. Instance returns the T already in the scene (GameMgr sits in the
/// boot scene with its Audios and Scenes wired), else adds T to a new GameObject named "_" + the
/// type name (TechMgr becomes "_TechMgr"). T keeps its constructor private; AddComponent creates it.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	public static T Instance
	{
		get
		{
			// A destroyed instance compares equal to null, so a fresh world finds or makes its own.
			if (_instance == null)
			{
				_instance = (T)FindObjectOfType(typeof(T));
				if (_instance == null)
				{
					GameObject obj = new GameObject("_" + typeof(T).Name);
					_instance = obj.AddComponent<T>();
				}
			}
			return _instance;
		}
	}
}
