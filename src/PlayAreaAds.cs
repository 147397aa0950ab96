/*
 * Hides the ad banner when this object's scene starts.
 */
using UnityEngine;

public class PlayAreaAds : MonoBehaviour {
		void Start () {
		   AdsManager.HideBanner();
		}
}
