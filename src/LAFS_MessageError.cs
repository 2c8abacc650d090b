/*
 * Hides the attached UILabel on Awake, then fades any visible alpha by 0.01 each frame.
 */
using UnityEngine;

public class LAFS_MessageError : MonoBehaviour {
	void Awake () {
		this.GetComponent<UILabel>().alpha = 0.0f;
	}

	void Start () {
		
	}
	
	void Update () {
		// From full alpha 1.0 this takes about 100 frames, so the fade time depends on the frame
		// rate.
		if(this.GetComponent<UILabel>().alpha > 0.0f){
			this.GetComponent<UILabel>().alpha -= 0.01f;
		}
	}
}
