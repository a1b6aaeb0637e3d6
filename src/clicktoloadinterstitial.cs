/*
 * At start, subscribes a toast handler to the interstitial's opened event if an instance exists; a
 * click requests that the interstitial show immediately.
 */
using UnityEngine;

public class clicktoloadinterstitial : MonoBehaviour {

	// Use this for initialization
	void Start () {
		AdmobVNTIS_Interstitial inters = AdmobVNTIS_Interstitial._get();
		if (inters != null) {
			inters.OnAdOpened += callThisMethodWhenAdOpened;
		}
	}
	void OnMouseDown () {
		AdmobVNTIS_Interstitial._showInterstitialImmediately();
		
	}
	void callThisMethodWhenAdOpened() {
		Toast.showText("this text show when AdOpened", Toast.LENGTH_LONG);
	}
}
