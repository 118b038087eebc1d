using UnityEngine;

public class UmengManager : MonoBehaviour {
	bool isPause = true;

	void Start() {
		// Kept across scene loads so only one analytics session is opened from Start.
		DontDestroyOnLoad(transform.gameObject);
		
		Umeng.Analytics.onResume(Umeng.Analytics.AppKey, Umeng.Analytics.ChannelId);
	}
	
	void OnApplicationPause() {
		if(isPause)
			Umeng.Analytics.onPause();
		else
		 	Umeng.Analytics.onResume(Umeng.Analytics.AppKey,Umeng.Analytics.ChannelId);
		// The pause parameter is ignored and the flag just alternates, so calls must alternate
		// pause and resume, starting with a pause.
		isPause = !isPause;
	}

	void OnApplicationQuit() {
		Umeng.Analytics.onKillProcess();
	}
}
