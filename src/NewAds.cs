/*
 * Waits two seconds after start, then shows an AdMob interstitial and a banner through AdsManager;
 * pressing Escape quits the application.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using System.Collections;

public class NewAds : MonoBehaviour {

// Use this for initialization
void Start () {

     StartCoroutine(
       checker());
 }
IEnumerator checker()
 {

     Debug.Log(Time.time);
     // The wait is scaled by Time.timeScale.
     yield return new WaitForSeconds(2);

     Debug.Log(Time.time);
     
     AdsManager.ShowAdmobInterstitial();
     
       AdsManager.ShowBanner();
   
 }
 
 // Update is called once per frame
 void Update () {
    if(Input.GetKeyDown(KeyCode.Escape))
    {
    Application.Quit();
    Debug.Log("work");
    
    }
 }
}
