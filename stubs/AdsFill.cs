// Stand-in setting shared by the ad SDK stand-ins below (not part of any SDK): ADS_FILL lists the
// networks that have an ad to give, comma-separated; ADS_SKIP=1 makes a shown video end skipped.
// Both are read at each call.
using System;
using System.Linq;

static class AdsFill {
	public static bool Has(string network) {
		return (Environment.GetEnvironmentVariable("ADS_FILL") ?? "").Split(',').Any(n => n.Trim() == network);
	}

	public static bool Skip {
		get { return Environment.GetEnvironmentVariable("ADS_SKIP") == "1"; }
	}
}
