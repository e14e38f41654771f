// Stand-in for the ad service (not rebuilt): shows no ad, and logs each request it is given.
using UnityEngine;

public class HideAds : MonoBehaviour {

	public void ShowBan () {
		Debug.Log("Ad: banner shown");
	}

	public void HideAdz () {
		Debug.Log("Ad: banner hidden");
	}

	public void ShowInte () {
		Debug.Log("Ad: interstitial shown");
	}
}
