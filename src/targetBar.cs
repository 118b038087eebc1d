/*
 * Scoring block: Start sets up its Rigidbody2D from the inspector flags, and Update awards its
 * score and destroys it once it leaves the play area, with a sound for the outcome.
 */
using UnityEngine;

public class targetBar : MonoBehaviour {
	public int score;

	public bool isKinematic;

	public bool isGravity = true;

	public float gravity = 1;

	private bool isFrist = true;

	// Use this for initialization
	void Start () {
		if (!isGravity) {
			GetComponent<Rigidbody2D>().gravityScale = 0;		
		}

		if (isKinematic) {
			GetComponent<Rigidbody2D>().isKinematic = true;		
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (gameObject) {
			
			// Example: score 5 at y = 16 during PlayGame adds 5 to totalScore, plays the add sound
			// and lowers levelCubeCount by one.
			if (transform.position.y > 15 || transform.position.y < -15 || transform.position.x > 20 || transform.position.x < -20) {
				if (GameState.m_currentState == GameState._currentState.PlayGame) {
					playgame.getInstance().totalScore += score;
					playgame.getInstance().refreshScore();
				}
				
				if (score > 0) {
					soundControl.getInstance().playAddScore();
					playgame.getInstance().levelCubeCount--;
				} else {
					soundControl.getInstance().playMinusScore();
				}
				
				Destroy (gameObject);			
			}
		}

		// isFrist limits the friction sound to the first time speed exceeds 10.
		if (gameObject.GetComponent<Rigidbody2D>().velocity.magnitude > 10 && isFrist) {
			isFrist = false;
			soundControl.getInstance().playFriction();
		}
	}

	void OnCollisionStay2D(Collision2D other){
		if (other.collider.tag == "flybar") {
			GetComponent<Rigidbody2D>().mass = 0.1f;			
		}
	}

	void OnCollisionExit2D(Collision2D other){
		if (other.collider.tag == "flybar") {
			GetComponent<Rigidbody2D>().mass = 1;			
		}
	}
		
	/// <summary>
	/// Any contact applies the gravity field, so a block that started weightless begins to fall.
	/// </summary>
	void OnCollisionEnter2D(Collision2D other){
		GetComponent<Rigidbody2D>().gravityScale = gravity;
	}

}
