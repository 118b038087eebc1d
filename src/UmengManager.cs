/*
 * Keeps one object alive across scenes that reports session resume, pause and quit to Umeng
 * analytics, resuming in Start and on unpause.
 */
using UnityEngine;

public class UmengManager : MonoBehaviour {
	bool isPause = true;

	void Start() {
		DontDestroyOnLoad(transform.gameObject);
		
		Umeng.Analytics.onResume(Umeng.Analytics.AppKey, Umeng.Analytics.ChannelId);
	}
	
	void OnApplicationPause(bool pause) {
		isPause = pause;
		if(isPause)
			Umeng.Analytics.onPause();
		else
		 	Umeng.Analytics.onResume(Umeng.Analytics.AppKey,Umeng.Analytics.ChannelId);
	}

	void OnApplicationQuit() {
		Umeng.Analytics.onKillProcess();
	}
}
