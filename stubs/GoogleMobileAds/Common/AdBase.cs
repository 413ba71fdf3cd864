// Stand-in for the AdMob SDK (GoogleMobileAds): the load that every ad shares (not the real SDK).
// Every load with an ad unit id succeeds.
using System;
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
	public abstract class AdBase
	{
		protected bool m_destroyed;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		/// <summary>
		/// loaded, then OnAdLoaded, on a later frame; OnAdFailedToLoad instead when the ad unit id is
		/// empty. A destroyed ad raises nothing.
		/// </summary>
		protected void Load(string kind, string adUnitId, Action loaded)
		{
			if (m_destroyed)
				return;
			AdEventRunner.Later(() =>
			{
				if (m_destroyed)
					return;
				if (string.IsNullOrEmpty(adUnitId))
				{
					Debug.Log("[GoogleMobileAds stand-in] " + kind + " failed to load: no ad unit id");
					OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "Invalid request: the ad unit id is empty" });
					return;
				}
				loaded?.Invoke();
				Debug.Log("[GoogleMobileAds stand-in] " + kind + " loaded (" + adUnitId + ")");
				OnAdLoaded?.Invoke(this, EventArgs.Empty);
			});
		}
	}
}
