// Stand-in for the ads script, an ad service that is not rebuilt here: it prints which ad the
// game asked for.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public static GoogleMobileAdsDemoScript instance;

    void Awake()
    {
        instance = this;
    }

    public void ShowInterstitial()
    {
        Debug.Log("ad: interstitial");
    }

    public void Winner()
    {
        Debug.Log("ad: winner");
    }

    public void Losser()
    {
        Debug.Log("ad: losser");
    }
}
