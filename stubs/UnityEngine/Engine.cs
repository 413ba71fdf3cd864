// The stand-in's frame loop (Unity's part, not the engine): a host or a test drives it. Each frame
// runs Start for new behaviours, Update, the coroutines that are due, LateUpdate, the coroutines
// waiting for the end of the frame, then the destroys that are due, and moves the clock on by a
// fixed step. An exception in a message or a coroutine is logged and the loop goes on, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> s_destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> s_methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
		static bool s_endOfFrame;

		/// <summary>Empties the world: every object, coroutine and asset goes, and the clock and settings start over.</summary>
		public static void Reset()
		{
			foreach (GameObject go in GameObject.SceneObjects()) MarkDestroyed(go);
			GameObject.ClearScene();
			s_coroutines.Clear();
			s_destroyQueue.Clear();
			Time.Reset();
			Application.Reset();
			Resources.Reset();
			Debug.ClearHooks();
			Random.Reset();
			Screen.Reset();
			global::LeanTween.Reset();
		}

		/// <summary>Runs one frame.</summary>
		public static void Step()
		{
			Time.frameCount++;
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.m_started || !b.isActiveAndEnabled) continue;
				b.m_started = true;
				Call(b, "Start", null, false);
			}
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.m_started && b.isActiveAndEnabled) Call(b, "Update", null, false);
			}
			Resume(false);
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.m_started && b.isActiveAndEnabled) Call(b, "LateUpdate", null, false);
			}
			// Tweens advance here once per frame, after every LateUpdate. In Unity, LeanTween's
			// own component advances them during the Update pass.
			global::LeanTween.Update();
			s_endOfFrame = true;
			Resume(true);
			s_endOfFrame = false;
			// Due destroys run only after the end-of-frame coroutines. So a coroutine waiting on
			// WaitForEndOfFrame still finds an object destroyed this frame alive. In Unity,
			// destruction is done before rendering, which comes ahead of WaitForEndOfFrame.
			foreach (var due in s_destroyQueue.Where(d => d.Value <= Time.time).ToList())
			{
				s_destroyQueue.Remove(due);
				DestroyNow(due.Key);
			}
			Time.time += Time.deltaTime;
			Time.unscaledTime += Time.FrameStep;
		}

		/// <summary>Runs frames for the given seconds of unscaled game time.</summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / Time.FrameStep - 1e-4);
			for (int i = 0; i < frames; i++) Step();
		}

		/// <summary>Runs frames until the condition holds or the seconds run out; says whether it holds.</summary>
		public static bool RunUntil(Func<bool> condition, float maxSeconds)
		{
			float end = Time.unscaledTime + maxSeconds;
			while (!condition())
			{
				if (Time.unscaledTime >= end) return false;
				Step();
			}
			return true;
		}

		/// <summary>The app goes to the background (true) or comes back (false).</summary>
		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.isActiveAndEnabled) Call(b, "OnApplicationPause", paused, true);
			}
		}

		static List<MonoBehaviour> Behaviours()
		{
			return GameObject.SceneObjects().SelectMany(go => go.m_components.OfType<MonoBehaviour>()).ToList();
		}

		// ---- messages ----

		internal static MethodInfo FindMethod(Type type, string name)
		{
			var key = Tuple.Create(type, name);
			if (!s_methods.TryGetValue(key, out MethodInfo method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
				{
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
						.OrderBy(m => m.GetParameters().Length).FirstOrDefault();
				}
				s_methods[key] = method;
			}
			return method;
		}

		/// <summary>Calls a message method by name; says whether the behaviour has it.</summary>
		internal static bool Call(MonoBehaviour behaviour, string name, object arg, bool passArg)
		{
			MethodInfo method = FindMethod(behaviour.GetType(), name);
			if (method == null) return false;
			try
			{
				object[] args = method.GetParameters().Length == 0 ? null : new[] { passArg ? arg : null };
				object result = method.Invoke(behaviour, args);
				if (result is IEnumerator routine) StartCoroutine(behaviour, routine, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
			return true;
		}

		internal static void Wake(Component component)
		{
			if (component is MonoBehaviour b && !b.m_awoken)
			{
				b.m_awoken = true;
				Call(b, "Awake", null, false);
				if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnEnable", null, false);
			}
		}

		internal static void Activate(GameObject root)
		{
			foreach (GameObject go in root.SelfAndDescendants().ToList())
			{
				if (!go.activeInHierarchy) continue;
				foreach (MonoBehaviour b in go.m_components.OfType<MonoBehaviour>().ToList())
				{
					if (!b.m_awoken) Wake(b);
					else if (b.enabled) Call(b, "OnEnable", null, false);
				}
			}
		}

		internal static void Deactivate(GameObject root)
		{
			foreach (GameObject go in root.SelfAndDescendants().ToList())
			{
				if (!go.activeInHierarchy) continue;
				foreach (MonoBehaviour b in go.m_components.OfType<MonoBehaviour>().ToList())
				{
					if (b.enabled && b.m_awoken) Call(b, "OnDisable", null, false);
					StopCoroutines(b, c => true);
				}
			}
		}

		// ---- destroy ----

		internal static void ScheduleDestroy(Object obj, float at)
		{
			s_destroyQueue.Add(new KeyValuePair<Object, float>(obj, at));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.m_destroyed) return;
			if (obj is GameObject go)
			{
				Deactivate(go);
				foreach (GameObject each in go.SelfAndDescendants().ToList())
				{
					foreach (MonoBehaviour b in each.m_components.OfType<MonoBehaviour>().ToList())
					{
						if (b.m_awoken) Call(b, "OnDestroy", null, false);
					}
				}
				go.transform.m_parent?.m_children.Remove(go.transform);
				MarkDestroyed(go);
			}
			else if (obj is Component component && !(obj is Transform))
			{
				if (component is MonoBehaviour b)
				{
					if (b.isActiveAndEnabled && b.m_awoken) Call(b, "OnDisable", null, false);
					StopCoroutines(b, c => true);
					if (b.m_awoken) Call(b, "OnDestroy", null, false);
				}
				component.gameObject.m_components.Remove(component);
				component.m_destroyed = true;
			}
			else
			{
				// A Transform reaches this branch along with assets, and it is only flagged
				// destroyed while it stays on its object. Unity instead refuses to destroy a
				// Transform and logs an error.
				obj.m_destroyed = true;
			}
		}

		static void MarkDestroyed(GameObject root)
		{
			foreach (GameObject go in root.SelfAndDescendants().ToList())
			{
				go.m_destroyed = true;
				foreach (Component c in go.m_components) c.m_destroyed = true;
			}
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var coroutine = new Coroutine { m_owner = owner, m_methodName = methodName };
			coroutine.m_stack.Push(routine);
			s_coroutines.Add(coroutine);
			Advance(coroutine);
			return coroutine;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in s_coroutines.Where(c => c.m_owner == (object)owner && which(c)).ToList())
			{
				c.m_done = true;
				s_coroutines.Remove(c);
			}
		}

		static void Advance(Coroutine c)
		{
			while (!c.m_done)
			{
				IEnumerator top = c.m_stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					moved = false;
					c.m_stack.Clear();
				}
				if (!moved)
				{
					if (c.m_stack.Count > 0) c.m_stack.Pop();
					if (c.m_stack.Count == 0)
					{
						c.m_done = true;
						s_coroutines.Remove(c);
					}
					continue;
				}
				object yielded = top.Current;
				if (yielded is IEnumerator nested)
				{
					c.m_stack.Push(nested);
					continue;
				}
				c.m_waitingOn = yielded;
				c.m_yieldFrame = Time.frameCount;
				c.m_yieldedAtEnd = s_endOfFrame;
				if (yielded is WaitForSeconds wait) c.m_resumeAt = Time.time + wait.m_seconds;
				return;
			}
		}

		static void Resume(bool endOfFrame)
		{
			foreach (Coroutine c in s_coroutines.ToList())
			{
				if (c.m_done || (c.m_waitingOn is WaitForEndOfFrame) != endOfFrame) continue;
				bool due;
				if (c.m_waitingOn is WaitForEndOfFrame)
				{
					due = c.m_yieldFrame < Time.frameCount || !c.m_yieldedAtEnd;
				}
				else if (c.m_waitingOn is WaitForSeconds)
				{
					due = c.m_yieldFrame < Time.frameCount && Time.time >= c.m_resumeAt;
				}
				else if (c.m_waitingOn is Coroutine other)
				{
					due = other.m_done;
				}
				else
				{
					due = c.m_yieldFrame < Time.frameCount;
				}
				if (due) Advance(c);
			}
		}
	}
}
