/*
 * Holds ad object references and a helper that asks AdsManager for a Heyzap interstitial.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class OurAdController : MonoBehaviour {
    public GameObject LeadBolt;
    GameObject AdmobInter;
	// Use this for initialization
	void Start () {
	
	}

    void ShowHeyZap()
    {
        AdsManager.ShowHeyzapInterstitial();
    }
}
