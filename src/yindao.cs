/*
 * Runs the first-level tutorial: Start shows the overlay and pauses play when both saved flags
 * equal 1, and the button methods then hand the pointer from one hand object to the next.
 */
using UnityEngine;

public class yindao : MonoBehaviour {
	public GameObject m_yindao;
	public GameObject _shouzhiMove;
	public GameObject _shouzhi;
	public GameObject _shouzhi2;
	public GameObject _shouzhi3;
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("yindao") == 1 && PlayerPrefs.GetInt ("useLevel") == 1) {
			playgame.getInstance().isPause = true;
			m_yindao.SetActive(true);
			_shouzhi.GetComponent<TweenTransform>().enabled = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void btn_yindao(){
		m_yindao.SetActive (false); 	
		_shouzhiMove.SetActive (true);
		// Play resumes only once the overlay is dismissed.
		playgame.getInstance().isPause = false;
	}

	public void shouzhiMove(){
		_shouzhi.SetActive (false);
		_shouzhi2.SetActive (true);
		_shouzhi2.GetComponent<TweenTransform>().enabled = true;
		playgame.getInstance().isAlpha = true;
	}

	public void shouzhi_2_move(){
		_shouzhi2.SetActive (false);
		_shouzhi3.SetActive (true);
		_shouzhi3.GetComponent<TweenScale>().enabled = true;

		// Makes the second ball button's default color opaque white.
		playgame.getInstance().btn_qiu[1].GetComponent<UIButton>().defaultColor = new Color(1,1,1,1);
	}


}
