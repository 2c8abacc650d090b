using UnityEngine;

public class StartPositionScroll : MonoBehaviour {
    
	// Use this for initialization
	float startXPosition;
	void Start () {
        startXPosition =- transform.parent.GetComponent<UISprite>().width/2;
        // Parent width 100 gives start -50 (integer halving), so x becomes -1000.
        transform.localPosition = new Vector3(20*startXPosition,0,0);
        Debug.Log("StartPosition " + startXPosition); 
	}
	
	// Update is called once per frame
	void Update () 
    {	
	}
}
