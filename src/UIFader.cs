using UnityEngine;

[RequireComponent(typeof(Collider))]
public class UIFader : MonoBehaviour {
	
	private const float DRAG_SCALE = 0.005f;
	
	public float value;
	
	public float angleAt0;
	public float angleAt1;
	
	void Start () {
		Update();
	}
	
	// Update is called once per frame
	void Update () {
		Quaternion newRot = Quaternion.Euler(0,0,angleAt0 + value * (angleAt1 - angleAt0));
		transform.localRotation = newRot;
	}
	
	void OnDrag( Vector2 delta ){
		// The vertical sign sets the direction, and a purely horizontal drag leaves the value. 200
		// pixels of drag span the full 0 to 1 range.
		value += delta.magnitude * DRAG_SCALE * System.Math.Sign(delta.y);
		if(value > 1){
			value = 1;
		}
		if(value < 0){
			value = 0;	
		}
	}
}
