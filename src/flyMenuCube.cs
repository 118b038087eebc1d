/*
 * Pushes a 3D body downward every physics step and, when lifetime is set, destroys it after
 * flyBarTime seconds, 2 by default.
 */
using UnityEngine;

public class flyMenuCube : MonoBehaviour {
	[HideInInspector]
	public bool lifetime;
	float _time;
	[HideInInspector]
	public float flyBarTime=2;
	// Use this for initialization
	void Start () {
	
	}
	void FixedUpdate () {

		GetComponent<Rigidbody>().AddForce(-Vector2.up*2);
		if (lifetime) {
			_time+=Time.deltaTime;
			if (_time>=flyBarTime) {
				Destroy(gameObject);
				return;
			}
		}
	}
}
