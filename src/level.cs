/*
 * Holds per-level settings as inspector fields; Start does nothing.
 */
using UnityEngine;

public class level : MonoBehaviour {
	public int cubeCount;
	public int One=30;
	public int Two=60;
	public int three=90;
	public int emitCount=10;
	int _width=1280;
	int _height=720;

	// Use this for initialization
	void Start () {
	}
}
