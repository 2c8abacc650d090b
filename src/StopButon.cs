/*
 * Stop control for one track. It rewinds the sibling Rec button's audio, turns off the track's
 * Play button if it is on, and rewinds and halts the progress-line tween. It also fires when the
 * global StopAllButton changes state, and PlayClipButton must be set in the inspector.
 */
using UnityEngine;

public class StopButon : MonoBehaviour
{
		private bool Play_Stop_ButtonSaved;
		public GameObject ProgressLine;
		public GameObject RecordButton;
		public GameObject PlayClipButton;

		void Start ()
		{
				this.RecordButton = transform.parent.FindChild ("Button3(Rec)").gameObject;  //ходим вверх за родителем, ищем в дитёнке кнопку 3 и подставляем это в переменную RecordButton
				ProgressLine = transform.parent.FindChild ("ProgressLine").gameObject;
		}

		void Update ()
		{
				// Any change of StopAllButton's state, on or off, triggers one stop.
				if (Play_Stop_ButtonSaved != GameObject.Find ("StopAllButton").GetComponent<StateOfTheElement> ().ElementIsActive) {
						OnPress (true);
						Play_Stop_ButtonSaved = GameObject.Find ("StopAllButton").GetComponent<StateOfTheElement> ().ElementIsActive;
				}
		}

		public void OnPress (bool pressed)
		{
				if (pressed) {
						transform.parent.FindChild ("Button1(Play)").GetComponent<PlayButton> ().SavedTimeClip = 0;
						// Zeroed before the play toggle below, because pausing copies audio.time
						// into SavedTimeClip.
						RecordButton.audio.time = 0;
						if (PlayClipButton.GetComponent<StateOfTheElement>().ElementIsActive) {
								// Simulates a press and release on all three components so their
								// toggled states all return to off.
								PlayClipButton.GetComponent<PlayButton>().OnPress(true);
								PlayClipButton.GetComponent<PlayButton>().OnPress(false);
								PlayClipButton.GetComponent<ButtonPressScript>().OnPress(true);
								PlayClipButton.GetComponent<ButtonPressScript>().OnPress(false);
								PlayClipButton.GetComponent<StateOfTheElement>().OnPress(true);
								PlayClipButton.GetComponent<StateOfTheElement>().OnPress(false);
						}

						PlayClipButton.GetComponent<PlayButton> ().timeOfClipPosition = 0;
						RecordButton.audio.time = 0;
						ProgressLine.GetComponent<TweenPosition> ().ResetToBeginning ();
						ProgressLine.GetComponent<TweenPosition> ().enabled = false;
				}
		}
}
