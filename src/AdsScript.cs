using UnityEngine;

public class AdsScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Shows an ad as soon as this object starts, then loads the next one.
		StartApp.StartAppWrapper.showAd ();
		StartApp.StartAppWrapper.loadAd ();
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}
}
