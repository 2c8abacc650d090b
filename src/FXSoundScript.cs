/*
 * Plays one of five clips on this object's AudioSource. Other scripts change ClipNumber, and
 * Update notices the change, swaps the clip, keeps playback going if it was playing, and shows the
 * number in the FX_Number label.
 */
using UnityEngine;

public class FXSoundScript : MonoBehaviour {
	
	public AudioClip Clip1;
	public AudioClip Clip2;
	public AudioClip Clip3;
	public AudioClip Clip4;
	public AudioClip Clip5;
	public int ClipNumber;
	
	private int savedClipNumber;
	private AudioClip[] Clips;
	private bool ButtonPressed;
	
	// Use this for initialization
	void Start () {
		ClipNumber=1;
		savedClipNumber=ClipNumber;
		Clips=new AudioClip[]{Clip1,Clip2,Clip3,Clip4,Clip5};
		audio.clip=Clip1;
	}
	
	// Update is called once per frame
	void Update () {
		if(savedClipNumber!=ClipNumber){
			if(audio.isPlaying==true){
				audio.Stop();
				// ClipNumber is 1-based, so values outside 1 to 5 would index past the array.
				audio.clip=Clips[ClipNumber-1];
				audio.Play();
			}
			else{
				audio.clip=Clips[ClipNumber-1];
			}
			savedClipNumber=ClipNumber;
			Debug.Log("Here");
			GameObject.Find("FX_Number").GetComponent<UILabel>().text=""+ClipNumber;
		}
		if(audio.isPlaying==true){
			audio.volume=GameObject.Find("SpriteFX").GetComponent<UIFader>().value;
		}
	}
	void OnPress(bool pressed)
	{
		if(pressed)
		{
			// Each press-down alternates between play and stop.
			if(ButtonPressed==false){
				audio.Play();
			}
			else{
				audio.Stop();
			}
			ButtonPressed=!ButtonPressed;
		}
	}
}
