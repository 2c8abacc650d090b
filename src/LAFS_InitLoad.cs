using UnityEngine;

public class LAFS_InitLoad : MonoBehaviour {
	public GameObject Obj_LAFS_main;
	public GameObject Obj_playButton;
	
	void Start () {
	
	}
	
	void Update () {
		
	}
	
	/// <summary>
	/// Press is received but does nothing yet; the assigned panel and button are unused.
	/// </summary>
	void OnPress (bool pressed)
	{
		if(pressed){
		}
	}

	void OnAudioLadedFromSystem(){

	}
}
