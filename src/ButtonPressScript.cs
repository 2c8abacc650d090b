/*
 * Keeps a button's pressed state and swaps its UISprite between two sprites when OnPress reports a
 * press or release, in toggle, latching or momentary mode.
 */
using UnityEngine;

public class ButtonPressScript : MonoBehaviour {
    public Sprite ActiveSprite, DeactiveSprite;
    public bool LongPress, OncePressable;
    public bool buttonPressed;
    [HideInInspector]
    public bool BUTTON_EVENT; //флаг означает событие изменения статуса кнопки
    // Use this for initialization
	void Start () {
        buttonPressed = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void OnPress(bool pressed)
    {
        if (pressed) 
        { 
            // With LongPress each press flips the state, so two presses bring back the inactive
            // sprite.
            if (LongPress)
            { 
                if (!buttonPressed) 
                { 
                    GetComponent<UISprite>().spriteName = ActiveSprite.name;
                    buttonPressed = true;
                }
                else
                {
                    GetComponent<UISprite>().spriteName = DeactiveSprite.name;
                    buttonPressed = false;
                }
            }
            else
            {
                GetComponent<UISprite>().spriteName = ActiveSprite.name;
                buttonPressed = true; 
            }
            // Set on every press in any mode and never cleared in this class, so whoever reads it
            // must reset it.
            BUTTON_EVENT = true;
        }
        else
        {
            // Release only resets a momentary button; toggle and once-pressable buttons keep their
            // state.
            if (!LongPress && !OncePressable)
            {
                GetComponent<UISprite>().spriteName = DeactiveSprite.name;
                buttonPressed = false;
            }
        }
    }
}
