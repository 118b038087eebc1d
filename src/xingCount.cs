using UnityEngine;

public class xingCount : MonoBehaviour {
	public string xing;
	// Use this for initialization
	void Start () {
		// Shows the saved best star total over the fixed total, for example "12/45". It is "0/..."
		// when nothing has been saved.
		GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("maxStarCount") + "/" + xing;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
