/*
 * A press-down finds the LAFS_Panel object and has the LAFS_MainScr on its parent close the
 * window.
 */
using UnityEngine;

public class LAFS_BackButton : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
	
	}

	void OnPress(bool pressed)
	{
		if(pressed){
			GameObject.Find("LAFS_Panel").transform.parent.GetComponent<LAFS_MainScr>().CloseWindow();
		}
	}
}
