/*
 * Sets playgame's isClickArea flag when an object named "clickArea" is pressed.
 */
using UnityEngine;

public class clickArea : MonoBehaviour {
	void OnMouseDown(){
		switch (transform.name) {
		case "clickArea":
			playgame.getInstance().isClickArea=true;
			break;
			
		}
	}
}
