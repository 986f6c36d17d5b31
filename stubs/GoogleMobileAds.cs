// Stand-in for the AdMob plug-in (GoogleMobileAds.Api): no ad is fetched or drawn; an interstitial
// is loaded after LoadAd, and showing it prints a line and uses it up.
using System;

namespace GoogleMobileAds.Api {
	public class AdSize {
		public static readonly AdSize Banner = new AdSize ();
	}

	public enum AdPosition { BottomRight }

	public class AdRequest {
		public class Builder {
			public AdRequest Build () {
				return new AdRequest ();
			}
		}
	}

	public class BannerView {
		public BannerView (string adUnitId, AdSize size, AdPosition position) {
		}

		public void LoadAd (AdRequest request) {
		}
	}

	public class InterstitialAd {
		string adUnitId;
		bool loaded;

		public InterstitialAd (string adUnitId) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request) {
			loaded = true;
		}

		public bool IsLoaded () {
			return loaded;
		}

		public void Show () {
			Console.WriteLine ("Interstitial shown " + adUnitId);
			loaded = false;
		}
	}
}
