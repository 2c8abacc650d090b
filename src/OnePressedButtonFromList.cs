/*
 * Keeps one button of a list marked: ChangeButton resets the buttons to their DeactiveSprite and
 * gives the chosen one its ActiveSprite.
 */
using UnityEngine;

public class OnePressedButtonFromList : MonoBehaviour {
	
	public GameObject[] objectsMass; 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ChangeButton(GameObject activeGO)   
	{
		// Covers indices 0 to 8, so objectsMass needs nine entries.
		for(int i=0;i<=8;i++)
		{
			objectsMass[i].GetComponent<UISprite>().spriteName=objectsMass[i].GetComponent<ButtonPressScript>().DeactiveSprite.name;
		}
		
		activeGO.GetComponent<UISprite>().spriteName=activeGO.GetComponent<ButtonPressScript>().ActiveSprite.name;
	}
}
