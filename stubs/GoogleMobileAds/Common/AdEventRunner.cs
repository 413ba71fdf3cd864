// Stand-in for the AdMob SDK (GoogleMobileAds): the part that hands the ads' callbacks to the frame
// loop and keeps the views on screen (not the real SDK).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Common
{
	/// <summary>
	/// A hidden object, made on first need, whose Update raises the ads' events on a later frame than
	/// the call that caused them, as the SDK hands its callbacks to the main thread. It also keeps the
	/// banner and native views on screen. Engine.Reset() takes it away with the world, and with it the
	/// events not yet raised and the views on screen; the next need makes a new one.
	/// </summary>
	internal class AdEventRunner : MonoBehaviour
	{
		private static AdEventRunner s_current;

		private readonly List<KeyValuePair<int, Action>> m_pending = new List<KeyValuePair<int, Action>>();
		private readonly List<object> m_showing = new List<object>();

		internal static AdEventRunner Current
		{
			get
			{
				if (s_current == null)
					s_current = new GameObject("~GoogleMobileAds").AddComponent<AdEventRunner>();
				return s_current;
			}
		}

		/// <summary>
		/// Runs raise on a later frame.
		/// </summary>
		internal static void Later(Action raise)
		{
			Current.m_pending.Add(new KeyValuePair<int, Action>(Time.frameCount, raise));
		}

		internal static void SetShowing(object view, bool showing)
		{
			if (showing && !Current.m_showing.Contains(view))
				Current.m_showing.Add(view);
			else if (!showing && s_current != null)
				s_current.m_showing.Remove(view);
		}

		internal static List<T> Showing<T>()
		{
			var showing = new List<T>();
			if (s_current != null)
				foreach (object view in s_current.m_showing)
					if (view is T)
						showing.Add((T)view);
			return showing;
		}

		private void Update()
		{
			// What the raised events queue waits for a later frame.
			List<KeyValuePair<int, Action>> due = m_pending.FindAll(p => p.Key < Time.frameCount);
			m_pending.RemoveAll(p => p.Key < Time.frameCount);
			foreach (KeyValuePair<int, Action> p in due)
			{
				try
				{
					p.Value();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
			}
		}
	}
}
