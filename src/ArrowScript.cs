/*
 * Arrow buttons that step FXSoundScript.ClipNumber on the object named FXButton. That script
 * watches the number to switch clips, and the number cycles through 1 to 5.
 */
using UnityEngine;

public class ArrowScript : MonoBehaviour {
	
	public int arrowCode;
	private bool ButtonPressed;
	
	private GameObject FXButton;
	
	// Use this for initialization
	void Start () {
		FXButton = GameObject.Find("FXButton");
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Acts on press only: arrowCode 1 steps down (1 wraps to 5), and arrowCode 2 steps up (5 wraps
	/// to 1).
	/// </summary>
	void OnPress(bool pressed)
	{
		if (pressed)
		{
			if(arrowCode==1){
				if(FXButton.GetComponent<FXSoundScript>().ClipNumber==1){
					FXButton.GetComponent<FXSoundScript>().ClipNumber=5;
				}
				else{
					FXButton.GetComponent<FXSoundScript>().ClipNumber--;
				}
			}
			if(arrowCode==2){
				if(FXButton.GetComponent<FXSoundScript>().ClipNumber==5){
					FXButton.GetComponent<FXSoundScript>().ClipNumber=1;
				}
				else{
					FXButton.GetComponent<FXSoundScript>().ClipNumber++;
				}
			}
		}
	}
}
