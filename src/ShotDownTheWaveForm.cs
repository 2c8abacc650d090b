/*
 * Each frame, hides the WaveVisual child while the Scroll View's local y is above upCoord or below
 * downCoord, and shows it when y lies within that range, bounds included.
 */
using UnityEngine;

public class ShotDownTheWaveForm : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
		if ((GameObject.Find("Scroll View").transform.localPosition.y > this.upCoord) || (GameObject.Find("Scroll View").transform.localPosition.y < this.downCoord))
		{
			base.transform.FindChild("WaveVisual").gameObject.SetActive(false);
		}
		else
		{
			base.transform.FindChild("WaveVisual").gameObject.SetActive(true);
		}
    }
	
	
	public float upCoord;
	public float downCoord;
}
