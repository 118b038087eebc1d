/*
 * Pushes a body upward every physics step, destroying it above y 20 or, when lifetime is set,
 * after flyBarTime seconds.
 */
using UnityEngine;

public class flyBar : MonoBehaviour {
	public bool lifetime;
	public float flyBarTime;
	float _time;
	// Use this for initialization
	void Start () {
	
	}
	void FixedUpdate () {
		if (transform.position.y>20) {
			Destroy(gameObject);
			return;
		}
		if (lifetime) {
			_time+=Time.deltaTime;
			if (_time>=flyBarTime) {
				Destroy(gameObject);
				return;
			}
		}
		GetComponent<Rigidbody2D>().AddForce(Vector2.up*10);

	}
}
