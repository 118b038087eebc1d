using UnityEngine;

public class emitBallControl : MonoBehaviour {
	public int id;
	public int score;
	public float power=3000;
	public bool isemit;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Removes the ball once it leaves the band from y -15 to 1000.
		if (transform.position.y<-15||transform.position.y>1000) {
			Destroy(gameObject);
		
		}

	}
	void OnCollisionEnter2D(Collision2D other){
		// Only impacts faster than 10 play the bump sound.
		if (GetComponent<Rigidbody2D>().velocity.magnitude>10) {
			soundControl.getInstance().playBump();
		}
	
	}
}
