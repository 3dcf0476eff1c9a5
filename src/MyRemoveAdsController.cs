/*
 * Applies and remembers ad removal. When the PlayerPrefs flag RemoveADS equals 1, Awake deletes
 * the ads button and ad objects in each scene. ActiveRemoveAds stores that flag and removes them
 * immediately.
 */
using UnityEngine;

public class MyRemoveAdsController : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// GetInt returns 0 for a key that was never set, so ads stay until ActiveRemoveAds stores
		// 1.
		int CheckRemove  = PlayerPrefs.GetInt("RemoveADS");
		if(CheckRemove == 1){
			RemoveButton();
			RemoveAllAds();
		}
	}
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void RemoveAllAds(){
		if (GameObject.Find ("Admob"))
		{
			// The ad object receives DestroyADS before its GameObject is destroyed.
			GameObject.Find ("Admob").SendMessage ("DestroyADS");
			Destroy (GameObject.Find ("Admob").gameObject);
		}

		if (GameObject.Find ("AdmobInterstitial"))
		{
			GameObject.Find ("AdmobInterstitial").SendMessage ("DestroyADS");
			Destroy (GameObject.Find ("AdmobInterstitial").gameObject);
		}

		if (GameObject.Find ("ChartBoostInterstitial")) {
						Destroy (GameObject.Find ("ChartBoostInterstitial").gameObject);
				}
	}

	void RemoveButton(){
		if (GameObject.Find ("ADS Button")) {
						Destroy (GameObject.Find ("ADS Button").gameObject);
				}

	}

	void ActiveRemoveAds(){

		PlayerPrefs.SetInt ("RemoveADS", 1);
		RemoveButton ();
		RemoveAllAds();
	}
}
