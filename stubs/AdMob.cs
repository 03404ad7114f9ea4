// Stand-in for the AdMob plug-in, an ad service: it shows no ads, and each call writes one line
// so that a run shows when one would have appeared.
using System;

public enum Gravity { CENTER_HORIZONTAL }

public static class AdMob {

    public static void SetLayoutPosition(Gravity gravity) {
        Console.WriteLine("[ad] layout position " + gravity);
    }

    public static void SetBannerPosition(Gravity gravity) {
        Console.WriteLine("[ad] banner position " + gravity);
    }

    public static void startAdMob() {
        Console.WriteLine("[ad] start");
    }

    public static void showInterstitial() {
        Console.WriteLine("[ad] interstitial");
    }
}
