/*
 * Drives the ad SDK from a coroutine started on enable. The first pass starts the SDK (and the
 * mediation test suite if test is set) and, after 3 s, shows a banner once. Every pass then shows
 * an interstitial and waits 110 s, so interstitials come about 113.5 s apart.
 */
using UnityEngine;
using System.Collections;

public class LANRIDORHeyzap : MonoBehaviour {		
	bool init;
	bool initbanner;
	public bool banner;
	public bool bannerIsBottom;
	public bool test;
	string publisherId = "YOUR_HEYZAP_PUBLISHER_ID";
	
	IEnumerator UpdateT(){
		while(true){
			if(!init){
				HeyzapAds.start(publisherId, HeyzapAds.FLAG_NO_OPTIONS);
				if(test){
					HeyzapAds.showMediationTestSuite();
				}
				init=true;
				Debug.Log("HEYZAP IS LOADED");
			}
			yield return new WaitForSeconds(3);
			Debug.Log("SHOW HEYZAP BANNER");
			if(banner){
				if(bannerIsBottom){
					HZBannerAd.show(HZBannerAd.POSITION_BOTTOM);
				}else{
					HZBannerAd.show(HZBannerAd.POSITION_TOP);
				}
				banner=false;
				
			}
			yield return new WaitForSeconds(0.5f);
			Debug.Log("SHOW HEYZAP INT");
			HZInterstitialAd.show("default");
			yield return new WaitForSeconds(110);
		}
	}
	void OnEnable(){
		StartCoroutine("UpdateT");
	}
	
}
