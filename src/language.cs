/*
 * Replaces the UILabel text once at start with the inspector string for the device's system
 * language; a later language change does not update it, and an empty field blanks the label.
 */
using UnityEngine;

public class language : MonoBehaviour {
	public string French;
	public string Devin;
	public string Russian;
	public string Portuguese;
	public string Spanish;
	public string Japanese;
	public string Korean;
	// Use this for initialization
	void Start () {
		switch(Application.systemLanguage){
		case SystemLanguage.French:
			gameObject.GetComponent<UILabel>().text=French;
			break;
		case SystemLanguage.German:
			// The German case reads the field named Devin.
			gameObject.GetComponent<UILabel>().text=Devin;
			break;
		case SystemLanguage.Russian:
			gameObject.GetComponent<UILabel>().text=Russian;
			break;
		case SystemLanguage.Portuguese:
			gameObject.GetComponent<UILabel>().text=Portuguese;
			break;
		case SystemLanguage.Spanish:
			gameObject.GetComponent<UILabel>().text=Spanish;
			break;
		case SystemLanguage.Japanese:
			gameObject.GetComponent<UILabel>().text=Japanese;
			break;
		case SystemLanguage.Korean:
			gameObject.GetComponent<UILabel>().text =Korean;
			break;
		// Any other language, English included, keeps the label text set in the scene.
		default:
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
