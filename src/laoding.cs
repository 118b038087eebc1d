/*
 * Drives the splash sequence: Start initializes ads and shows gplogo, gpLogoend fades it out and
 * rewires its tween to gpLogoend2, which shows logo, and loogend fades logo and then instantiates
 * the music prefab.
 */
using System.Collections.Generic;
using UnityEngine;

public class laoding : MonoBehaviour {
	public GameObject music_prefab;
	public GameObject gplogo;
	public GameObject logo;
	// Use this for initialization
	void Start () {
		UnityAdsEvent.AdsInit ();
		gplogo.SetActive(true);
	}

	public void gpLogoend(){
		gplogo.GetComponent<TweenAlpha> ().PlayReverse ();
		// Swapping the callback makes the reverse fade's onFinished run gpLogoend2 instead of this
		// method again.
		EventDelegate.Remove(gplogo.GetComponent<TweenAlpha> ().onFinished,gpLogoend);
		EventDelegate.Add(gplogo.GetComponent<TweenAlpha> ().onFinished,gpLogoend2);

	}
	public void gpLogoend2(){
		gplogo.SetActive (false);
		logo.SetActive (true);
	}
	public void loogend(){
		logo.GetComponent<TweenAlpha> ().PlayReverse ();
		EventDelegate.Remove(logo.GetComponent<TweenAlpha> ().onFinished,loogend);
		EventDelegate.Add(logo.GetComponent<TweenAlpha> ().onFinished,startGame);
	}
	public void startGame(){
		Instantiate (music_prefab);
	}
	
}
