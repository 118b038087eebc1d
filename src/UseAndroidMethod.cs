/*
 * Forwards game events to the Android activity: each static method runs only on Android, fetches
 * UnityPlayer.currentActivity and calls a Java method on it by name, passing at most one int or
 * string. On any other platform every call does nothing. The START through OTHER fields are status
 * codes for DisplayInterstitial, and AdsShow's fallback passes OTHER.
 */
using UnityEngine;
public class UseAndroidMethod : MonoBehaviour {
	public const int TOP = 48;
	public const int BOTTOM = 80;
	public const int LEFT = 3;
	public const int CENTER_VERTICAL = 16;
	public const int RIGHT = 5;
	public const int FILL_VERTICAL = 112;
	public const int CENTER_HORIZONTAL = 1;
	public static UseAndroidMethod myuse;
	/// <summary>
	/// Status codes 100 to 104 are sent as a Java int, so the activity's showInterstitial must
	/// accept an int parameter.
	/// </summary>
	public static int START= 100;
	public static int PAUSE= 101;
	public static int PASSLEVEL= 102;
	public static int EXIT= 103;
	public static int OTHER= 104;


	/// <summary>
	/// A new AndroidJavaClass is created and currentActivity is looked up again on every call, so
	/// nothing is cached between calls; the string must match the activity's method name exactly.
	/// </summary>
	public static void DisplayInterstitial(int status){
		if(Application.platform == RuntimePlatform.Android){
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			jo.Call ("showInterstitial",status);
		}
	}
	public static void closeBanner(){
		if(Application.platform == RuntimePlatform.Android){
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			jo.Call ("closeBanner");

		}
	}
	public static void showBannerCenter(){
		
		if(Application.platform == RuntimePlatform.Android){
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			
			jo.Call ("showBannerCenter");
			
		}
	}
	public static void showBannerLeft(){
		
		if(Application.platform == RuntimePlatform.Android){
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			
			jo.Call ("showBannerLeft");
			
		}
	}
	/// <summary>
	/// Calls the activity's pay method with no arguments; Call here returns nothing, so any result
	/// must come back from the Java side.
	/// </summary>
	public static void pay(){
		if(Application.platform == RuntimePlatform.Android){
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			jo.Call ("pay");
		}
	}
	public static void facebook(){
		if(Application.platform == RuntimePlatform.Android){
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			jo.Call ("facebook");
		}
	}
	/// <summary>
	/// The C# name differs from the Java one: Exit invokes showExit on the activity.
	/// </summary>
	public static void Exit(){
		if(Application.platform == RuntimePlatform.Android){
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			jo.Call ("showExit");
		}
	}
	public static void rate(){
		if(Application.platform == RuntimePlatform.Android){
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			// The Java method name is capitalized as Rate, unlike the C# name.
			jo.Call ("Rate");
		}
	}
	/// <summary>
	/// The pay string is handed to the activity unchanged.
	/// </summary>
	public static void googlePlayPay(string pay){
		if(Application.platform == RuntimePlatform.Android){
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			jo.Call ("googlePlayPay",pay);
		}

	}


	/// <summary>
	/// startLevel, finishLevel and failLevel pass the level number as a string; click.OnClick sends
	/// startLevel with the tapped button's label value.
	/// </summary>
	public static void startLevel(string level){
		if(Application.platform == RuntimePlatform.Android){
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			jo.Call ("startLevel",level);
		}
	}
	public static void finishLevel(string level){
		if(Application.platform == RuntimePlatform.Android){
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			jo.Call ("finishLevel",level);
		}
	}
	public static void failLevel(string level){
		if(Application.platform == RuntimePlatform.Android){
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			jo.Call ("failLevel",level);
		}
	}
}
