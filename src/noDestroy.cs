/*
 * Persistent startup object. Start registers the static instance, keeps the screen awake, survives
 * scene loads and opens the main menu. Each frame, Escape saves timelist to PlayerPrefs before
 * exiting, and a 45-second timer turns isshowad back on.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class noDestroy : MonoBehaviour {
	public int admobCount = 5;

	/// <summary>
	/// 生命值恢复时间记录
	/// </summary>
	public List<string> timelist;
	/// <summary>
	/// 下一次播放时间计数
	/// </summary>
	public float _admobCountTime;
	/// <summary>
	/// 下一次播放是否开始计数
	/// </summary>
	public bool isStartTime = false;
	/// <summary>
	/// 是否播放unity广告
	/// </summary>
	public bool isshowad = true;
	/// <summary>
	/// 是否检查广告连接情况
	/// </summary>
	public bool Ischeck=false;
	/// <summary>
	/// 获取单例
	/// </summary>
	public static noDestroy _getInstance;

	void Awake(){

	}

	void Start(){
		_getInstance = this;
		Ischeck = true;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		DontDestroyOnLoad(this.gameObject);
		Application.LoadLevel("mainmenu");
	}

	/// <summary>
	/// 播放unity 广告
	/// </summary>
	public static void Button_ShowAds(){
		UnityAdsEvent.AdsShow();
	}

	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(timelist.Count>0){
				// Splits the current time text on '/', ' ' and ':' and stores the first two parts
				// as YY and DD, so the result depends on the culture's date format.
				string[] dd = DateTime.Now.ToString().Split('/',' ',':');
				PlayerPrefs.SetString("YY",dd[0]);
				PlayerPrefs.SetString("DD",dd[1]);
				PlayerPrefs.SetInt("timecount",timelist.Count);
				for(int i=0;i<timelist.Count;i++){
				PlayerPrefs.SetString("timeRecord_"+i,timelist[i]);
				}
			}
			UseAndroidMethod.Exit();
		}
		if(isStartTime){
			_admobCountTime += Time.deltaTime;
			// After 45 seconds of summed frame time, isshowad is set again and the timer stops and
			// resets to 0.
			if(_admobCountTime>=45f){
				isshowad = true;
				isStartTime = false;
				_admobCountTime = 0;
			}
		}
	}

}
