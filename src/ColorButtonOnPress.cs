/*
 * Tints this UISprite on press. Momentary buttons show Pressed while held and Default on release.
 * LongPress buttons toggle between the two colors on each press and ignore release.
 */
using UnityEngine;

public class ColorButtonOnPress : MonoBehaviour {

	public Color Default;
	public Color Pressed;
	public bool LongPress;bool active;
	void Start () {
		active=false;
		 this.GetComponent<UISprite>().color=Default;
	
	}
	

	void Update () {
		
	}
	
	void OnPress(bool pressed)
	{
		if (pressed)
		{
			if(LongPress==true)
			{
				if(active==true)
				{
					this.GetComponent<UISprite>().color=Default;
				}
				else
				{
					this.GetComponent<UISprite>().color=Pressed;
				}
				active=!active;
			}
			else
			{
				 this.GetComponent<UISprite>().color=Pressed;
			}
		}
		else
			if(LongPress==false)
			{
				this.GetComponent<UISprite>().color=Default;
			}
		
		
     }
}
