/*
 * Makes a bomb explode on collision: touching a "boomdi" collider, being hit by an "emitball"
 * faster than emitBallpower, or itself moving faster than power against anything but "bottombar"
 * sets the PointEffector2D to boomValue, shows the "boom" child and hides the sprite. Update then
 * counts frames and destroys the object on the fifteenth Update after that.
 */
using UnityEngine;

public class boomBar : MonoBehaviour {
	public float power=3;
	public float emitBallpower=3;
	public float boomValue = 1000;
	bool isClose;
	int count;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (isClose) {
			if (count==14) {
				Destroy(gameObject);
			}
			count++;
		}
	}
	void OnCollisionEnter2D(Collision2D other){

		if (other.collider.tag == "boomdi") {
			GetComponent<PointEffector2D> ().forceMagnitude = boomValue;
			gameObject.transform.FindChild ("boom").gameObject.SetActive (true);
			isClose = true;
			gameObject.GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
		}
		if (other.collider.tag != "bottombar") {
			if (other.collider.tag=="emitball") {
				// For a ball hit, only the ball's speed is compared, not the bomb's own.
				if (other.collider.gameObject.GetComponent<Rigidbody2D>().velocity.magnitude>emitBallpower) {
					print(other.collider.gameObject.GetComponent<Rigidbody2D>().velocity.magnitude);
					GetComponent<PointEffector2D> ().forceMagnitude = boomValue;
					gameObject.transform.FindChild ("boom").gameObject.SetActive (true);
					isClose = true;
					gameObject.GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
				}
			}
			else if (GetComponent<Rigidbody2D>().velocity.magnitude>power) {
				GetComponent<PointEffector2D> ().forceMagnitude = boomValue;
				gameObject.transform.FindChild ("boom").gameObject.SetActive (true);
				isClose = true;
				gameObject.GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
			}
		}

	}
}
