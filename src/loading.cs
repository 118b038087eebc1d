using UnityEngine;

public class loading : MonoBehaviour {
	public float time;
	float _time;
	int id=1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// time is seconds per frame. Frames go loading_2 to loading_13, then wrap to loading_1, so
		// all 13 sprite names must exist in the atlas.
		_time+=Time.deltaTime;

		if (_time>=time) {
			_time=0;
			id++;
			if(id<=13){
				gameObject.GetComponent<UISprite>().spriteName="loading_"+id;
			}else{
				id=1;
				gameObject.GetComponent<UISprite>().spriteName="loading_"+id;
			}
		}
	}
}
