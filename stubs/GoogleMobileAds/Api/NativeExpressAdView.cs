// Stand-in for the AdMob SDK (GoogleMobileAds): a native express ad view (not the real SDK). Every
// load with an ad unit id succeeds; nothing is drawn, a shown view is only listed in Showing.
using System;
using System.Collections.Generic;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class NativeExpressAdView
	{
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
		public NativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position)
		{
			m_adUnitId = adUnitId;
			m_adSize = adSize;
			m_position = position;
			Show();
		}

		/// <summary>
		/// The native views on screen now.
		/// </summary>
		public static List<NativeExpressAdView> Showing
		{
			get { return AdEventRunner.Showing<NativeExpressAdView>(); }
		}

		public bool IsShowing
		{
			get { return AdEventRunner.IsShowing(this); }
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
					Debug.Log("[GoogleMobileAds stand-in] native ad failed to load: no ad unit id");
					OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "Invalid request: the ad unit id is empty" });
					return;
				}
				Debug.Log("[GoogleMobileAds stand-in] native ad loaded (" + m_adUnitId + ")");
				OnAdLoaded?.Invoke(this, EventArgs.Empty);
			});
		}

		public void Show()
		{
			if (m_destroyed)
				return;
			AdEventRunner.SetShowing(this, true);
			Debug.LogFormat("[GoogleMobileAds stand-in] native ad shown ({0}, {1}x{2}, {3})", m_adUnitId, m_adSize.Width, m_adSize.Height, m_position);
		}

		public void Hide()
		{
			AdEventRunner.SetShowing(this, false);
			Debug.Log("[GoogleMobileAds stand-in] native ad hidden (" + m_adUnitId + ")");
		}

		public void Destroy()
		{
			m_destroyed = true;
			AdEventRunner.SetShowing(this, false);
		}
	}
}
