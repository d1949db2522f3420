// Stand-in for the StartApp ads SDK (namespace StartApp): an ad service that is not rebuilt. It
// keeps at most one loaded ad, shows none but puts each ad it would show in the engine
// stand-in's record, and reaches no network.
using UnityEngine;

namespace StartApp {

	public static class StartAppWrapper {

		static bool adLoaded;

		public static void loadAd () {
			adLoaded = true;
		}

		// Shows the loaded ad, if any, and uses it up.
		public static void showAd () {
			if (adLoaded) {
				adLoaded = false;
				PlayerLoop.Record("ads", "StartApp ad");
			}
		}

		// True when a loaded ad was shown; false tells the caller that back was not handled.
		public static bool onBackPressed (string gameObjectName) {
			if (!adLoaded) {
				return false;
			}
			showAd();
			return true;
		}
	}
}
