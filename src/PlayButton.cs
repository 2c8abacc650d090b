/*
 * Play and pause control for one track whose audio lives on the sibling Button3(Rec). It resumes
 * from a saved time, loops when the clip ends, and drives a ProgressLine tween alongside. It also
 * reacts to the global PlayAllButton, and it enables the sibling Play and Stop colliders only once
 * a clip exists.
 */
using UnityEngine;

public class PlayButton : MonoBehaviour
{
		public float SavedTimeClip;
		public bool PlayPress;
		public GameObject ProgressLine;
		public GameObject RecordButton;
		public float timeOfClipPosition;
		private bool Play_All_ButtonSaved;
		private bool SavedStateRecord;

		void Start ()
		{
				ProgressLine = transform.parent.FindChild ("ProgressLine").gameObject;
				RecordButton = transform.parent.FindChild ("Button3(Rec)").gameObject; //просто указываем обьект которое будет проигрыватся.
		}

		void Update ()
		{
				if (GetComponent<StateOfTheElement>().ElementIsActive) {             
						// Counts seconds played since the last loop by frame time, rather than
						// reading them from the AudioSource.
						timeOfClipPosition += Time.deltaTime;  //увеличиваем позицию полоски прогресса
				}
				// On either state change of PlayAllButton, a track with a clip is first stopped,
				// then restarted through simulated presses so all three components agree.
				if (Play_All_ButtonSaved != GameObject.Find ("PlayAllButton").GetComponent<StateOfTheElement> ().ElementIsActive) { //Если глобальная кнопка всех доржек Плэй нажимается
						if (transform.parent.FindChild ("Button3(Rec)").audio.clip != null) {
								transform.parent.FindChild ("Button2(Stop)").GetComponent<StopButon> ().OnPress (true);
								OnPress (true);
								GetComponent<ButtonPressScript> ().OnPress (true);
								GetComponent<ButtonPressScript> ().OnPress (false);
								GetComponent<StateOfTheElement> ().OnPress (true);
								GetComponent<StateOfTheElement> ().OnPress (false);
						}

						Play_All_ButtonSaved = GameObject.Find ("PlayAllButton").GetComponent<StateOfTheElement> ().ElementIsActive;
				}
				// Without a recorded clip, the track's Play and Stop buttons cannot be clicked.
				if (transform.parent.FindChild ("Button3(Rec)").audio.clip != null) {
						transform.parent.FindChild ("Button1(Play)").collider.enabled = true;
						transform.parent.FindChild ("Button2(Stop)").collider.enabled = true;

						// Loop: with a 4.0 s clip, for example, once 4.0 s have accumulated the
						// clip and the tween restart from zero.
						if (GetComponent<StateOfTheElement>().ElementIsActive && RecordButton.audio.clip.length <= timeOfClipPosition) {
								//если кнопка плэй активна,и время проигрывания трэка больше<= чем рекорда длина то
								timeOfClipPosition = 0.0f;            
								SavedTimeClip = 0.0f;
								RecordButton.audio.Stop ();
								RecordButton.audio.time = 0;
								RecordButton.audio.Play ();
								ProgressLine.GetComponent<TweenPosition> ().ResetToBeginning ();
								ProgressLine.GetComponent<TweenPosition> ().Play ();
						}
				} else {
						transform.parent.FindChild ("Button1(Play)").collider.enabled = false;
						transform.parent.FindChild ("Button2(Stop)").collider.enabled = false;
				}
		}

		public void OnPress (bool pressed)
		{
				if (pressed) {
						Debug.Log ("PlayButttonPressed");
						// Each press-down toggles, and release does nothing.
						PlayPress = !PlayPress;
						if (PlayPress == true) {//если нажата кнопка Плай, значит она становится активной,
								ProgressLine.GetComponent<TweenPosition> ().enabled = true;
								// SavedTimeClip is 0 after StopButon, so playback then starts from
								// the beginning.
								RecordButton.audio.time = SavedTimeClip;				 //треку присваиваем время,в котором мы остановились,
								RecordButton.audio.Play ();                                      //после чего воспроизводим трек. 
						} else {
								ProgressLine.GetComponent<TweenPosition> ().enabled = false;  //захватываем время проигрывания трека
								SavedTimeClip = RecordButton.audio.time;					  //и делаем паузу.
								RecordButton.audio.Stop ();
						}
				}
		}
}
