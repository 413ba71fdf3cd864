// Stand-in for Unity's UnityEngine.Object (not the engine): names, Instantiate as a deep copy of the
// object tree, Destroy at the end of the frame, FindObjectOfType(s), and Unity's "== null" for a
// destroyed object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string m_name = "";
		internal bool m_destroyed;

		public virtual string name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		public int GetInstanceID()
		{
			// RuntimeHelpers.GetHashCode is not unique, so two live objects can share an ID here,
			// and through GetHashCode also a hash. Unity's instance IDs are unique among live
			// objects.
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && !Alive(this);
		}

		public override int GetHashCode()
		{
			return GetInstanceID();
		}

		static bool Alive(Object o)
		{
			return !ReferenceEquals(o, null) && !o.m_destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (!Alive(a) || !Alive(b)) return !Alive(a) && !Alive(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		// ---- Instantiate ----

		public static T Instantiate<T>(T original) where T : Object
		{
			return Clone(original, null, true, null);
		}

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			return Clone(original, parent, false, null);
		}

		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
		{
			return Clone(original, parent, worldPositionStays, null);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
		{
			return Clone(original, parent, true, Tuple.Create(position, rotation));
		}

		static T Clone<T>(T original, Transform parent, bool worldPositionStays, Tuple<Vector3, Quaternion> placement) where T : Object
		{
			if (!Alive(original))
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null)
			{
				// Assets (TextAsset, Sprite, AudioClip...) are copied member by member.
				var copy = (T)original.MemberwiseClone();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject clone = CopyTree(source, map);
			clone.name = source.name + "(Clone)";
			foreach (var pair in map.ToList())
			{
				if (pair.Value is Component c && !(c is Transform)) RemapFields(c, map);
			}
			Transform t = clone.transform;
			if (placement != null)
			{
				t.SetParent(parent, false);
				t.position = placement.Item1;
				t.rotation = placement.Item2;
			}
			else if (parent != null)
			{
				t.SetParent(parent, worldPositionStays);
			}
			clone.AddToScene();
			return original is GameObject ? clone as T : (T)map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
		{
			var clone = new GameObject(source.name, false);
			map[source] = clone;
			clone.tag = source.tag;
			clone.m_activeSelf = source.m_activeSelf;
			Transform st = source.transform, ct = clone.transform;
			ct.CopyLocalFrom(st);
			map[st] = ct;
			foreach (Component c in source.m_components)
			{
				if (c is Transform) continue;
				// MemberwiseClone copies every field, private and non-serialized ones included,
				// and RemapFields later redirects references in all fields that are not readonly.
				// Unity's Instantiate copies only serialized fields and leaves the rest as a new
				// instance starts.
				var copy = (Component)c.MemberwiseClone();
				copy.m_gameObject = clone;
				copy.ResetRuntimeState();
				clone.m_components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in st.m_children)
			{
				GameObject childClone = CopyTree(child.gameObject, map);
				childClone.transform.m_parent = ct;
				ct.m_children.Add(childClone.transform);
			}
			return clone;
		}

		static void RemapFields(object target, Dictionary<object, object> map)
		{
			for (Type type = target.GetType(); type != null && type != typeof(Component); type = type.BaseType)
			{
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(target);
					if (value == null || f.IsInitOnly) continue;
					object mapped = Remap(value, map);
					if (!ReferenceEquals(mapped, value)) f.SetValue(target, mapped);
				}
			}
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value is Object && map.TryGetValue(value, out object hit)) return hit;
			if (value is Array array)
			{
				var copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
				{
					object item = copy.GetValue(i);
					if (item != null) copy.SetValue(Remap(item, map), i);
				}
				return copy;
			}
			Type type = value.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				var list = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value) list.Add(item == null ? null : Remap(item, map));
				return list;
			}
			return value;
		}

		// ---- Destroy ----

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (!Alive(obj)) return;
			Engine.ScheduleDestroy(obj, Time.time + t);
		}

		// ---- Find ----

		public static T FindObjectOfType<T>() where T : Object
		{
			return FindObjectsOfType<T>().FirstOrDefault();
		}

		public static Object FindObjectOfType(Type type)
		{
			return FindObjectsOfType(type).FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in GameObject.SceneObjects())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.m_components)
				{
					if (type.IsInstanceOfType(c)) found.Add(c);
				}
			}
			return found.ToArray();
		}
	}
}
