/*
 * Forwards each press-down to the RecordScript on the Camera object, which alternates starting and
 * saving a recording.
 */
using UnityEngine;

public class RecordButton : MonoBehaviour
{
		void Start ()
		{

		}

		void Update ()
		{

		}

		public void OnPress (bool pressed)
		{	
				if (pressed) {
						GameObject.Find ("Camera").GetComponent<RecordScript> ().OnPress (true);
				}
		}
}
