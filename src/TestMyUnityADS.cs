/*
 * Initializes the advertisement service at start when the platform supports it. ShowUnityADS shows
 * the default placement and maps the result to completed or not.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class TestMyUnityADS : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (Advertisement.isSupported) {
			// The second argument enables test mode.
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", true);
		} else {
			Debug.Log("Platform not supported");
		}
	}

	public void ShowUnityADS(){
		ShowOptions options = new ShowOptions ();
		options.resultCallback = result=>{
			bool isComplete = true;
			switch (result){
			// Only Finished counts as complete. Skipped and Failed both give false.
			case ShowResult.Finished:
				isComplete = true;
				break;
			case ShowResult.Skipped:
				isComplete = false;
				break;
			case ShowResult.Failed:
				isComplete = false;
				break;
			}
		};

		Advertisement.Show (null,options);
	}
}
