// Stand-in for the Facebook SDK for Unity (not the real SDK): the SDK's object in the scene, which
// hands the answers of the calls to their callbacks on the next frame, as the service answers
// later than the call.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	internal class FacebookGameObject : MonoBehaviour
	{
		static FacebookGameObject s_instance;
		static List<Action> s_pending = new List<Action>();

		/// <summary>
		/// Runs the action in the next Update. The object is made on first use, and made again when
		/// the world was emptied; answers still waiting from the emptied world are dropped.
		/// </summary>
		internal static void Post(Action action)
		{
			if (s_instance == null)
			{
				s_pending.Clear();
				s_instance = new GameObject("UnityFacebookSDKPlugin").AddComponent<FacebookGameObject>();
			}
			s_pending.Add(action);
		}

		internal static void Clear()
		{
			s_pending.Clear();
		}

		void Update()
		{
			List<Action> due = s_pending;
			s_pending = new List<Action>();
			foreach (Action action in due)
			{
				try
				{
					action();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
			}
		}
	}
}
