// Stand-in for Unity's GameObject (not the engine): the object tree with active state, tags,
// components, Find and SendMessage. Objects made by code join the scene at once; prefab templates
// read by Resources stay outside it until they are instantiated.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		static readonly List<GameObject> s_scene = new List<GameObject>();

		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_activeSelf = true;
		internal bool m_inScene;
		readonly RectTransform m_transform;

		/// <summary>
		/// Any string is accepted as a tag here. Unity throws for a tag that is not defined in its
		/// tag list.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			m_transform = new RectTransform();
			m_transform.m_gameObject = this;
			m_components.Add(m_transform);
			if (inScene)
			{
				m_inScene = true;
				s_scene.Add(this);
			}
		}

		internal static List<GameObject> SceneObjects()
		{
			s_scene.RemoveAll(go => go.m_destroyed);
			return s_scene.ToList();
		}

		internal static void ClearScene()
		{
			foreach (GameObject go in s_scene) go.m_destroyed = true;
			s_scene.Clear();
		}

		/// <summary>Puts an instantiated tree into the scene and wakes its active components.</summary>
		internal void AddToScene()
		{
			foreach (GameObject go in SelfAndDescendants())
			{
				go.m_inScene = true;
				s_scene.Add(go);
			}
			Engine.Activate(this);
		}

		internal IEnumerable<GameObject> SelfAndDescendants()
		{
			yield return this;
			foreach (Transform child in m_transform.m_children.ToList())
			{
				foreach (GameObject go in child.gameObject.SelfAndDescendants()) yield return go;
			}
		}

		public Transform transform
		{
			get { return m_transform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return m_activeSelf; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (!m_inScene || !m_activeSelf || m_destroyed) return false;
				Transform parent = m_transform.parent;
				return parent == null || parent.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (m_activeSelf == value) return;
			if (value)
			{
				m_activeSelf = true;
				Engine.Activate(this);
			}
			else
			{
				Engine.Deactivate(this);
				m_activeSelf = false;
			}
		}

		// ---- components ----

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			var component = (Component)Activator.CreateInstance(componentType, true);
			component.m_gameObject = this;
			m_components.Add(component);
			if (activeInHierarchy) Engine.Wake(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return m_components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(Type type)
		{
			return m_components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentInChildren<T>(false);
		}

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var found = new List<T>();
			Collect(this, includeInactive, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
		{
			if (!includeInactive && !go.m_activeSelf) return;
			found.AddRange(go.m_components.OfType<T>());
			foreach (Transform child in go.m_transform.m_children)
			{
				Collect(child.gameObject, includeInactive, found);
			}
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = m_transform; t != null; t = t.parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		// ---- messages ----

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (var behaviour in m_components.OfType<MonoBehaviour>().ToList())
			{
				received |= Engine.Call(behaviour, methodName, value, true);
			}
			if (!received)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		// ---- find ----

		public static GameObject Find(string name)
		{
			string leaf = name.Contains('/') ? name.Substring(name.LastIndexOf('/') + 1) : name;
			foreach (GameObject go in SceneObjects())
			{
				if (go.name == leaf && go.activeInHierarchy && (leaf == name || PathOf(go).EndsWith(name))) return go;
			}
			return null;
		}

		static string PathOf(GameObject go)
		{
			Transform parent = go.transform.parent;
			return parent == null ? go.name : PathOf(parent.gameObject) + "/" + go.name;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined gives an empty array in this stub. Unity throws for such a
			// tag.
			return SceneObjects().Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}

		public static GameObject FindWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}
	}
}
