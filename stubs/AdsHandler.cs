// Stand-in for the ad service: shows no ad; logs and counts each request.
using UnityEngine;

public class AdsHandler : Singleton<AdsHandler> {
    private int requests;

    public int Requests {
        get {
            return requests;
        }
    }

    public void showRandomGameplayInterstitialOrVideoAd(int placement) {
        requests++;
        Debug.Log("Ads: gameplay ad requested (stand-in, no ad shown)");
    }
}
