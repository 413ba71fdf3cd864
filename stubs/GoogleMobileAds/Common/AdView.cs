// Stand-in for the AdMob SDK (GoogleMobileAds): what a banner and a native express ad view share
// (not the real SDK). Nothing is drawn, a shown view is only listed in its type's Showing.
using System;
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
	public abstract class AdView : AdBase
	{
		private readonly string m_kind;
		private readonly string m_adUnitId;
		private readonly AdSize m_adSize;
		private readonly AdPosition m_position;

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

		public void LoadAd(AdRequest request)
		{
			Load(m_kind, m_adUnitId, null);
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
