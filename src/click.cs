/*
 * Sets up one level-select button from saved progress: the button's label number is compared with
 * the "level" pref to unlock or lock it, and the "level_N" pref decides how many star children get
 * the "yx_xing" sprite. OnClick opens that level through mainMenu and reports it to the Android
 * bridge. refresh runs the same setup logic again.
 */
using UnityEngine;
public class click : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// The label text must parse as an integer or int.Parse throws; e.g. label "3" with level 5
		// unlocks the button, with level 2 locks it.
		if (int.Parse(GetComponentInChildren<UILabel>().text) <= PlayerPrefs.GetInt("level")) {
			GetComponent<BoxCollider>().enabled=true;
			transform.FindChild("Label").gameObject.SetActive(true);
			transform.FindChild("lock").gameObject.SetActive(false);
			// GetInt returns 0 for a missing key, so an unlocked level with no saved stars still
			// shows its three star slots; a negative value leaves them as they are.
			if (PlayerPrefs.GetInt("level_"+int.Parse(GetComponentInChildren<UILabel>().text))>=0) {
				transform.FindChild("xing3").gameObject.SetActive(true);
				transform.FindChild("xing2").gameObject.SetActive(true);
				transform.FindChild("xing1").gameObject.SetActive(true);
			}
			// Stars fill from xing3 downward: 1 fills xing3, 3 fills all three; 0 or any value
			// above 3 leaves the sprites unchanged.
			switch (PlayerPrefs.GetInt("level_"+int.Parse(GetComponentInChildren<UILabel>().text))) {
			case 1:
				transform.FindChild("xing3").GetComponent<UISprite>().spriteName="yx_xing";
				gameObject.GetComponent<UISprite>().spriteName="vvv";
				break;
			case 2:
				transform.FindChild("xing3").GetComponent<UISprite>().spriteName="yx_xing";
				transform.FindChild("xing2").GetComponent<UISprite>().spriteName="yx_xing";
				gameObject.GetComponent<UISprite>().spriteName="vvv";
				break;
			case 3:
				transform.FindChild("xing3").GetComponent<UISprite>().spriteName="yx_xing";
				transform.FindChild("xing2").GetComponent<UISprite>().spriteName="yx_xing";
				transform.FindChild("xing1").GetComponent<UISprite>().spriteName="yx_xing";
				gameObject.GetComponent<UISprite>().spriteName="vvv";
				break;
			}
		} else {
			// The collider is not disabled here, so a locked button keeps whatever enabled state
			// the scene gave it.
			transform.FindChild("Label").gameObject.SetActive(false);
			transform.FindChild("lock").gameObject.SetActive(true);
		}



	}
	void OnClick(){
		mainMenu.getInstance ().gotoLevel (int.Parse (gameObject.GetComponentInChildren<UILabel> ().text));
		UseAndroidMethod.startLevel (int.Parse (gameObject.GetComponentInChildren<UILabel> ().text).ToString ());

	}
	void refresh(){
		if (int.Parse(GetComponentInChildren<UILabel>().text) <= PlayerPrefs.GetInt("level")) {
			GetComponent<BoxCollider>().enabled=true;
			transform.FindChild("Label").gameObject.SetActive(true);
			transform.FindChild("lock").gameObject.SetActive(false);
			if (PlayerPrefs.GetInt("level_"+int.Parse(GetComponentInChildren<UILabel>().text))>=0) {
				transform.FindChild("xing3").gameObject.SetActive(true);
				transform.FindChild("xing2").gameObject.SetActive(true);
				transform.FindChild("xing1").gameObject.SetActive(true);
			}
			switch (PlayerPrefs.GetInt("level_"+int.Parse(GetComponentInChildren<UILabel>().text))) {
			case 1:
				transform.FindChild("xing3").GetComponent<UISprite>().spriteName="yx_xing";
				gameObject.GetComponent<UISprite>().spriteName="vvv";
				break;
			case 2:
				transform.FindChild("xing3").GetComponent<UISprite>().spriteName="yx_xing";
				transform.FindChild("xing2").GetComponent<UISprite>().spriteName="yx_xing";
				gameObject.GetComponent<UISprite>().spriteName="vvv";
				break;
			case 3:
				transform.FindChild("xing3").GetComponent<UISprite>().spriteName="yx_xing";
				transform.FindChild("xing2").GetComponent<UISprite>().spriteName="yx_xing";
				transform.FindChild("xing1").GetComponent<UISprite>().spriteName="yx_xing";
				gameObject.GetComponent<UISprite>().spriteName="vvv";
				break;
			}
		} else {
			transform.FindChild("Label").gameObject.SetActive(false);
			transform.FindChild("lock").gameObject.SetActive(true);
		}
		
		
	}
}
