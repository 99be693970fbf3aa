// Stands in for the ad service: logs the ad it would show, and none once ads are removed.
using UnityEngine;

public class BribeviaAdsManager {
	public static BribeviaAdsManager Instance=new BribeviaAdsManager();
	bool removed;
	public void RemoveAds(){removed=true;}
	public void ShowAd(GameState state){
		if(!removed){Debug.Log("ad: "+state);}
	}
}
