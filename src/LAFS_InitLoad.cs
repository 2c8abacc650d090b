using UnityEngine;

public class LAFS_InitLoad : MonoBehaviour {
	public GameObject Obj_LAFS_main;
	public GameObject Obj_playButton;
	
	void Start () {
	
	}
	
	void Update () {
		
	}
	
	/// <summary>
	/// A press opens the browser for the pad.
	/// </summary>
	void OnPress (bool pressed)
	{
		if(pressed){
			Obj_LAFS_main.GetComponent<LAFS_MainScr>().Init(Obj_playButton);
		}
	}

	void OnAudioLadedFromSystem(){

	}
}
