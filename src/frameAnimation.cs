using UnityEngine;

public class frameAnimation : MonoBehaviour {
	float _time;
	int id;
	/// <summary>
	/// Needs at least 8 sprites; frames 1 to 7 are shown here, and index 0 is left as the starting
	/// sprite.
	/// </summary>
	public Sprite[] baozha;
	float time=0.06f;
	bool isStart;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (!isStart) {
			
			_time+=Time.deltaTime;
			// 7 frames at 0.06 s last about 0.42 s, then the object hides. isStart stays set, so
			// re-enabling it does not replay.
			if (_time>=time) {
				_time=0;
				id++;
				if (id<=7) {
					gameObject.GetComponent<SpriteRenderer>().sprite=baozha[id];
				}
				else{
					gameObject.SetActive(false);
					isStart=true;
					
				}
			}
		}
	
	}
}
