// Stand-in for the AdMob SDK (GoogleMobileAds): an interstitial ad (not the real SDK); see AdBase. A
// shown ad opens on a later frame and closes on the frame after.
using System;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class InterstitialAd : AdBase
	{
		private readonly string m_adUnitId;
		private bool m_loaded;

		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;

		/// <summary>
		/// Leaving the app follows a tap on the ad, which no one makes here, so this keeps no handler.
		/// </summary>
		public event EventHandler<EventArgs> OnAdLeavingApplication { add { } remove { } }

		public InterstitialAd(string adUnitId)
		{
			m_adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			Load("interstitial", m_adUnitId, () => m_loaded = true);
		}

		public bool IsLoaded()
		{
			return m_loaded;
		}

		/// <summary>
		/// An ad is shown once: it must be loaded again before the next Show.
		/// </summary>
		public void Show()
		{
			if (m_destroyed || !m_loaded)
				return;
			m_loaded = false;
			AdEventRunner.Later(() =>
			{
				Debug.Log("[GoogleMobileAds stand-in] interstitial opened (" + m_adUnitId + ")");
				OnAdOpening?.Invoke(this, EventArgs.Empty);
				AdEventRunner.Later(() =>
				{
					Debug.Log("[GoogleMobileAds stand-in] interstitial closed (" + m_adUnitId + ")");
					OnAdClosed?.Invoke(this, EventArgs.Empty);
				});
			});
		}

		public void Destroy()
		{
			m_destroyed = true;
			m_loaded = false;
		}
	}
}
