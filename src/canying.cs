using UnityEngine;

public class canying : MonoBehaviour {
	public float time;
	// Use this for initialization
	void Start () {
		// Unparented so it stays where it was spawned.
		transform.parent=null;
	}
	
	// Update is called once per frame
	void Update () {
		time+=Time.deltaTime;
		// Fades from full to clear in 0.2 s (time*5 reaches 1), then stays invisible until removed
		// at 0.5 s.
		gameObject.GetComponentInChildren<SpriteRenderer> ().color=new Color(1,1,1,Mathf.Lerp(1f,0f,time*5));
		if (time>=0.5f) {
			Destroy(gameObject);
		}
	}
}
