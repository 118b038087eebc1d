/*
 * Fills the win screen from playgame: lights star sprites and writes four ball counts, so
 * labelCount needs at least four entries.
 */
using UnityEngine;

public class winUI : MonoBehaviour {
	public GameObject[] star; 
	public UILabel[] labelCount;

	// Use this for initialization
	void Start () {
		// scoreID 3 lights stars 0 and 1.
		for (int i = 0; i < playgame.getInstance().scoreID - 1; i++) {
			star[i].GetComponent<UISprite>().spriteName = "yx_xing";
		}


		labelCount [0].text = playgame.getInstance ().qiu_1_count.ToString ();
		labelCount [1].text = playgame.getInstance ().qiu_2_count.ToString ();
		labelCount [2].text = playgame.getInstance ().qiu_3_count.ToString ();
		labelCount [3].text = playgame.getInstance ().qiu_4_count.ToString ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
