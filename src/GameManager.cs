using UnityEngine;

/// <summary>
/// Knows the player and asks for a gameplay ad each interval of play.
/// </summary>
public class GameManager : MonoBehaviour {
    [SerializeField]
    private float timeBetweenGameplayAds = 180f;

    private float timeSinceLastAd = 0;

    public GameObject Player {
        get {
            return GameObject.FindGameObjectWithTag("Player");
        }
    }

    void Update(){
        timeSinceLastAd += Time.deltaTime;
        if (timeSinceLastAd >= timeBetweenGameplayAds) {
            timeSinceLastAd = 0;
            Singleton<AdsHandler>.Instance.showRandomGameplayInterstitialOrVideoAd(0);
        }
    }

    public void resetTimerForAdShowingDuringGameplay(){
        timeSinceLastAd = 0;
    }
}
