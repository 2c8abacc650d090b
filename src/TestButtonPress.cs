using UnityEngine;

public class TestButtonPress : MonoBehaviour {

    public Sprite Sprite1, Sprite2;

    public GameObject GO1;

   
    // Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

   

    /// <summary>
    /// NGUI calls this with true on press and false on release, so GO1 shows Sprite1 only while
    /// held.
    /// </summary>
    void OnPress(bool pressed)
    {
        if (pressed) 
        {
            GO1.GetComponent<UISprite>().spriteName = Sprite1.name;
            // GO1 needs an AudioSource; sound plays on press only.
            GO1.audio.Play();
        }
        else
        {
            GO1.GetComponent<UISprite>().spriteName = Sprite2.name;
        }
    }
}
