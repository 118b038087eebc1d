/*
 * Wraps the Advertisement API in static calls: AdsInit starts the SDK, AdsShow plays an ad that
 * advances the saved level, AdsShowRepair plays one with no reward, and the remaining members
 * report readiness, showing and initialization state. AdsShow and its fallback both read
 * "useLevel", write one more into "level", copy that back into "useLevel" and load the "playgame"
 * scene.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class UnityAdsEvent:MonoBehaviour{
	/// <summary>
	/// init
	/// </summary>
	public static void AdsInit(){
		Advertisement.Initialize("YOUR_GAME_ID",false);
	}
	public static void AdsShow(){
		try
		{
			// The ad is shown only when it is both ready and initialized; otherwise an Android
			// interstitial stands in and the level advances at once.
			if (Advertisement.isReady()&&Advertisement.isInitialized)
			{
				var options = new ShowOptions();
				options.pause = true;
				options.resultCallback = result =>
				{
					switch (result)
					{
						case ShowResult.Failed:
							break;
						case ShowResult.Skipped:
							break;
						case ShowResult.Finished:
							// Only a finished view advances; e.g. useLevel 4 sets both level and
							// useLevel to 5.
							PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("useLevel") + 1);
							PlayerPrefs.SetInt("useLevel",PlayerPrefs.GetInt("level"));
							Application.LoadLevel("playgame");
							break;
					}
				};
				Advertisement.Show(null, options);
			}
			else
			{
				UseAndroidMethod.DisplayInterstitial(UseAndroidMethod.OTHER);
				PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("useLevel") + 1);
				PlayerPrefs.SetInt("useLevel", PlayerPrefs.GetInt("level"));
				Application.LoadLevel("playgame");
				Debug.Log("Advertisement is not ready");
			}
		}
		catch (UnityException e)
		{
			Debug.Log(e.ToString());
		}
	}
	public static void AdsShowRepair(){
		try
		{
			if (Advertisement.isReady()&&Advertisement.isInitialized)
			{
				Debug.Log("unity ads is ready show,please waiiting......");
				var options = new ShowOptions();
				options.pause = true;
				options.resultCallback = result =>
				{
					switch (result)
					{
						case ShowResult.Finished:
							break;
						case ShowResult.Skipped:
							break;
						case ShowResult.Failed:
							break;
					}
				};
				Advertisement.Show(null, options);
			}
			else
			{
				Debug.Log("Advertisement is not ready");
			}
		}
		catch (UnityException e)
		{
			Debug.Log(e.ToString());
		}
	}
	public static bool IsAdsReady {
		get {
			return Advertisement.isReady();
		}
	}
	public static bool IsAdsShow(){
		return Advertisement.isShowing;
	}
	public static bool IsAdsInit(){
		return Advertisement.isInitialized;
	}
}
