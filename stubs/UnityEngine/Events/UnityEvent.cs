// Stand-in for Unity's UnityEvent (not the real engine): listeners wired in (persistent calls, as a
// scene or prefab sets them) run first, then those added with AddListener.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public delegate void UnityAction<T0>(T0 arg0);

	/// <summary>
	/// A call wired in: the method of that name on the target component (or on the first component
	/// of the target GameObject that has it), without arguments or with the event's.
	/// </summary>
	[System.Serializable]
	public class PersistentCall
	{
		public Object target;
		public string methodName;

		public void Invoke(object[] args)
		{
			Component[] candidates = target is GameObject go ? go.GetComponents<Component>() : new[] { target as Component };
			foreach (Component component in candidates)
			{
				if (component == null)
					continue;
				foreach (MethodInfo method in component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (method.Name != methodName)
						continue;
					int count = method.GetParameters().Length;
					if (count == 0 || count == args.Length)
					{
						method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, count == 0 ? null : args, null);
						return;
					}
				}
			}
			Debug.LogError("UnityEvent: no method " + methodName + " on " + target);
		}
	}

	[System.Serializable]
	public abstract class UnityEventBase
	{
		public List<PersistentCall> persistentCalls = new List<PersistentCall>();

		List<System.Delegate> m_calls = new List<System.Delegate>();

		/// <summary>
		/// The listeners added with AddListener, as they are when Invoke starts.
		/// </summary>
		protected System.Delegate[] Calls { get { return m_calls.ToArray(); } }

		protected void AddCall(System.Delegate call)
		{
			m_calls.Add(call);
		}

		protected void RemoveCall(System.Delegate call)
		{
			m_calls.Remove(call);
		}

		/// <summary>
		/// Removes the listeners added with AddListener; those wired in stay, as in Unity.
		/// </summary>
		public void RemoveAllListeners()
		{
			m_calls.Clear();
		}

		/// <summary>
		/// The copy an Instantiate makes: the calls wired in, not the listeners added at run time,
		/// as in Unity.
		/// </summary>
		internal T CopyWired<T>() where T : UnityEventBase
		{
			T copy = (T)MemberwiseClone();
			copy.persistentCalls = new List<PersistentCall>(persistentCalls);
			copy.m_calls = new List<System.Delegate>();
			return copy;
		}

		protected void InvokePersistent(params object[] args)
		{
			foreach (PersistentCall call in persistentCalls.ToArray())
				call.Invoke(args);
		}
	}

	[System.Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { AddCall(call); }
		public void RemoveListener(UnityAction call) { RemoveCall(call); }

		public void Invoke()
		{
			System.Delegate[] calls = Calls;
			InvokePersistent();
			foreach (System.Delegate call in calls)
				((UnityAction)call)();
		}
	}

	[System.Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { AddCall(call); }
		public void RemoveListener(UnityAction<T0> call) { RemoveCall(call); }

		public void Invoke(T0 arg0)
		{
			System.Delegate[] calls = Calls;
			InvokePersistent(arg0);
			foreach (System.Delegate call in calls)
				((UnityAction<T0>)call)(arg0);
		}
	}
}
