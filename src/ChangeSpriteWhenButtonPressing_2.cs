/*
 * Radio-style sprite switching: ChangeButton gives the listed buttons their DeactiveSprite, then
 * gives the chosen one its ActiveSprite.
 */
using UnityEngine;

public class ChangeSpriteWhenButtonPressing_2 : MonoBehaviour {
	
	public GameObject[] objectsMass; 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ChangeButton(GameObject activeGO)
	{
		// Touches indices 0 to 3, so objectsMass needs at least four entries.
		for(int i=0;i<=3;i++)
		{
			objectsMass[i].GetComponent<UISprite>().spriteName=objectsMass[i].GetComponent<ButtonPressScript>().DeactiveSprite.name;
		}
		
		activeGO.GetComponent<UISprite>().spriteName=activeGO.GetComponent<ButtonPressScript>().ActiveSprite.name;
	}
}
