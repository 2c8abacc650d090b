/*
 * Spins the object about Z by RotationSpeed degrees per physics step while enabled, and it starts
 * out stopped.
 */
using UnityEngine;

public class CircleRotation : MonoBehaviour {
	
	public float RotationSpeed;
	public bool Clockwise;
	public bool Enable;
	
	void Start () {
		Enable=false;
		// Clockwise negates the speed once here, so changing it after Start has no effect.
		if(Clockwise==true)this.RotationSpeed*=-1;
	}
	
	void FixedUpdate()
	{
		if(Enable==true){
			this.transform.Rotate(new Vector3(0,0,RotationSpeed));
		}
	}
	public void StopRotation()
	{
		Enable=false;
	}
	public void StartRotation()
	{
		Enable=true;
	}
}
