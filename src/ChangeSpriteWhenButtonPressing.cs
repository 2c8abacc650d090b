/*
 * Swaps this object's UISprite between two sprites in reaction to a ButtonPressScript on another
 * object. It consumes that script's BUTTON_EVENT flag once per event and mirrors the shown sprite
 * in ElementIsActive.
 */
using UnityEngine;

public class ChangeSpriteWhenButtonPressing : MonoBehaviour {
	
	public GameObject ButtonReaction;
	
	public Sprite ActiveSprite;
	public Sprite DiactiveSprite;
	
	public bool ElementIsActive;
	private bool EnebeledSprite;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Acts only when an event is pending, and the flag is cleared at the end so each event is
		// handled once.
		if(ButtonReaction.GetComponent<ButtonPressScript>().BUTTON_EVENT==true){
		if(ButtonReaction.GetComponent<ButtonPressScript>().LongPress==true){
		if(ButtonReaction.GetComponent<ButtonPressScript>().buttonPressed==true){
		
				this.GetComponent<UISprite>().spriteName=this.ActiveSprite.name;
				this.ElementIsActive=true;
		}
		else{
				this.GetComponent<UISprite>().spriteName=this.DiactiveSprite.name;
				this.ElementIsActive=false;
			}
		}
		else{
			// Without long press, events alternate: the first shows ActiveSprite, the second
			// DiactiveSprite, and so on.
			if(this.EnebeledSprite==false){
				this.GetComponent<UISprite>().spriteName=this.ActiveSprite.name;	
				this.ElementIsActive=true;
			}
			else{
				this.GetComponent<UISprite>().spriteName=this.DiactiveSprite.name;	
				this.ElementIsActive=false;
				}
			this.EnebeledSprite=!this.EnebeledSprite;
		}
		
		
		ButtonReaction.GetComponent<ButtonPressScript>().BUTTON_EVENT=false;
		}
	}
}
