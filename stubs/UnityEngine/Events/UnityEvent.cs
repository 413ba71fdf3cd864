// Stand-in for Unity's UnityEvent (not the real engine): the listeners added with AddListener.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public delegate void UnityAction<T0>(T0 arg0);

	[System.Serializable]
	public abstract class UnityEventBase
	{
		List<System.Delegate> m_calls = new List<System.Delegate>();

		/// <summary>
		/// The listeners added with AddListener, as they are when Invoke starts.
		/// </summary>
		protected System.Delegate[] Calls { get { return m_calls.ToArray(); } }

		protected void AddCall(System.Delegate call)
		{
			m_calls.Add(call);
		}

		/// <summary>
		/// The copy an Instantiate makes: not the listeners added at run time, as in Unity.
		/// </summary>
		internal T CopyWired<T>() where T : UnityEventBase
		{
			T copy = (T)MemberwiseClone();
			copy.m_calls = new List<System.Delegate>();
			return copy;
		}
	}

	[System.Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { AddCall(call); }

		public void Invoke()
		{
			foreach (System.Delegate call in Calls)
				((UnityAction)call)();
		}
	}

	[System.Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { AddCall(call); }

		public void Invoke(T0 arg0)
		{
			foreach (System.Delegate call in Calls)
				((UnityAction<T0>)call)(arg0);
		}
	}
}
