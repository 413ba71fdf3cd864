// Stand-in for the AdMob SDK (GoogleMobileAds): the rewarded video ad (not the real SDK); see AdBase.
// A shown video opens on a later frame, and on the frame after it grants RewardAmount of RewardType
// and closes.
using System;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class RewardBasedVideoAd : AdBase
	{
		/// <summary>
		/// What every video grants here (the ad unit's reward setting in the real service).
		/// </summary>
		public const string RewardType = "coins";
		public const double RewardAmount = 10;

		private static RewardBasedVideoAd s_instance;

		private AdEventRunner m_runner;
		private string m_adUnitId;
		private bool m_loaded;

		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<Reward> OnAdRewarded;

		/// <summary>
		/// Leaving the app follows a tap on the ad, which no one makes here, so this keeps no handler.
		/// </summary>
		public event EventHandler<EventArgs> OnAdLeavingApplication { add { } remove { } }

		private RewardBasedVideoAd()
		{
		}

		/// <summary>
		/// The SDK keeps one for the app's life; here the app's life is one world of the frame loop,
		/// so after an Engine.Reset() a new one comes, without the handlers of the old world.
		/// </summary>
		public static RewardBasedVideoAd Instance
		{
			get
			{
				if (s_instance == null || s_instance.m_runner == null)
					s_instance = new RewardBasedVideoAd { m_runner = AdEventRunner.Current };
				return s_instance;
			}
		}

		public void LoadAd(AdRequest request, string adUnitId)
		{
			Load("video", adUnitId, () =>
			{
				m_adUnitId = adUnitId;
				m_loaded = true;
			});
		}

		public bool IsLoaded()
		{
			return m_loaded;
		}

		/// <summary>
		/// A video is shown once: it must be loaded again before the next Show.
		/// </summary>
		public void Show()
		{
			if (!m_loaded)
				return;
			m_loaded = false;
			string adUnitId = m_adUnitId;
			AdEventRunner.Later(() =>
			{
				Debug.Log("[GoogleMobileAds stand-in] video opened (" + adUnitId + ")");
				OnAdOpening?.Invoke(this, EventArgs.Empty);
				AdEventRunner.Later(() =>
				{
					Debug.Log("[GoogleMobileAds stand-in] video watched: " + RewardAmount + " " + RewardType + " (" + adUnitId + ")");
					OnAdRewarded?.Invoke(this, new Reward { Type = RewardType, Amount = RewardAmount });
					Debug.Log("[GoogleMobileAds stand-in] video closed (" + adUnitId + ")");
					OnAdClosed?.Invoke(this, EventArgs.Empty);
				});
			});
		}
	}
}
