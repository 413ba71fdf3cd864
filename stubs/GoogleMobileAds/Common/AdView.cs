// Stand-in for the AdMob SDK (GoogleMobileAds): what a banner and a native express ad view share
// (not the real SDK). Every load with an ad unit id succeeds; nothing is drawn, a shown view is only
// listed in its type's Showing.
using System;
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
	public abstract class AdView
	{
		private readonly string m_kind;
		private readonly string m_adUnitId;
		private readonly AdSize m_adSize;
		private readonly AdPosition m_position;
		private bool m_destroyed;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		/// <summary>
		/// Opening, closing and leaving the app follow a tap on the ad, which no one makes here,
		/// so these keep no handler.
		/// </summary>
		public event EventHandler<EventArgs> OnAdOpening { add { } remove { } }
		public event EventHandler<EventArgs> OnAdClosed { add { } remove { } }
		public event EventHandler<EventArgs> OnAdLeavingApplication { add { } remove { } }

		/// <summary>
		/// Placed on screen at once, as the SDK does; loading fills it.
		/// </summary>
		protected AdView(string kind, string adUnitId, AdSize adSize, AdPosition position)
		{
			m_kind = kind;
			m_adUnitId = adUnitId;
			m_adSize = adSize;
			m_position = position;
			Show();
		}

		/// <summary>
		/// OnAdLoaded on a later frame; OnAdFailedToLoad instead when the ad unit id is empty.
		/// </summary>
		public void LoadAd(AdRequest request)
		{
			if (m_destroyed)
				return;
			AdEventRunner.Later(() =>
			{
				if (m_destroyed)
					return;
				if (string.IsNullOrEmpty(m_adUnitId))
				{
					Debug.Log("[GoogleMobileAds stand-in] " + m_kind + " failed to load: no ad unit id");
					OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "Invalid request: the ad unit id is empty" });
					return;
				}
				Debug.Log("[GoogleMobileAds stand-in] " + m_kind + " loaded (" + m_adUnitId + ")");
				OnAdLoaded?.Invoke(this, EventArgs.Empty);
			});
		}

		public void Show()
		{
			if (m_destroyed)
				return;
			AdEventRunner.SetShowing(this, true);
			Debug.LogFormat("[GoogleMobileAds stand-in] {0} shown ({1}, {2}x{3}, {4})", m_kind, m_adUnitId, m_adSize.Width, m_adSize.Height, m_position);
		}

		public void Hide()
		{
			AdEventRunner.SetShowing(this, false);
			Debug.Log("[GoogleMobileAds stand-in] " + m_kind + " hidden (" + m_adUnitId + ")");
		}

		public void Destroy()
		{
			m_destroyed = true;
			AdEventRunner.SetShowing(this, false);
		}
	}
}
