using UnityEngine;

public class StartSortOrder : MonoBehaviour {

	// Use this for initialization
	void Start () {
        UIPanel panel;
        panel = GetComponent<UIPanel>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
