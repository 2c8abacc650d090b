/*
 * Turns the target sprite into an inverted radial fill rotated 180 degrees at start, then each
 * frame maps a child fader's value from 0–1 onto a fill of 0.1–0.9.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UICircularProgressBar : MonoBehaviour {

    public UISprite target;
	// Use this for initialization
	[Range (0f,1f)]
    public float value = 0;
    void Start () 
    {
        target.type = UISprite.Type.Filled;
        target.fillDirection = UISprite.FillDirection.Radial360;
        target.invert=true;

        Quaternion rot = target.transform.rotation;
        rot.eulerAngles = new Vector3(0, 0, 180);
        target.transform.rotation =rot;
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Example: a fader value of 0.5 gives 0.1 + 0.4 = 0.5.
        target.fillAmount = 0.1f + 0.8f*gameObject.transform.FindChild("Krut1").FindChild("Texture").GetComponent<UIFader>().value;
	}
}
