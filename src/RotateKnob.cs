/*
 * Turns the object one degree about its local z axis each frame, in the negative direction.
 */
using UnityEngine;

public class RotateKnob : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
		transform.Rotate(0, 0, -1);
	}
}
