/*
 * Tracks whether a button is on. Long-press buttons toggle ElementIsActive on each press, while
 * others hold it true only while pressed. EVENT_ACTIVE is raised on every press and never cleared
 * here.
 */
using UnityEngine;

public class StateOfTheElement : MonoBehaviour {
	
	public bool ElementIsActive;
	public bool EVENT_ACTIVE;
	
	private bool longPress;

	void Start () {
		if(GetComponent<ButtonPressScript>() != null){
			longPress=GetComponent<ButtonPressScript>().LongPress;
		}
		// Checked second, so ColorButtonOnPress's setting wins when both components exist. With
		// neither present, longPress stays false.
		if(GetComponent<ColorButtonOnPress>() != null){
			longPress=GetComponent<ColorButtonOnPress>().LongPress;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void  OnPress (bool pressed) 
	{
		if (pressed) {
			if(longPress==true) // Если кнопка нажимается и удерживается? Т.е. ЛОНГПРЕСС
				{
				if(ElementIsActive==false){
					ElementIsActive=true;	
				}
				else{
					ElementIsActive=false;
				}
			}
			else
			{
				ElementIsActive=true;
			}
			
			EVENT_ACTIVE=true;
		} 
		else
		if(longPress==false){
				ElementIsActive=false;
			}
	}
}
