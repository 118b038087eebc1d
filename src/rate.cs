/*
 * Each button unpauses the running level and hides this panel; btn_rate also requests rating.
 */
using UnityEngine;

public class rate : MonoBehaviour {

	public void btn_closed(){
		playgame.getInstance ().isPause = false;
		gameObject.SetActive(false);
	}
	public void btn_rate(){
		playgame.getInstance ().isPause = false;
		UseAndroidMethod.rate ();
		gameObject.SetActive(false);
	}

}
