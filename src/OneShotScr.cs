/*
 * Plays its clip on each press. Pitch is set every frame to the slider value plus 0.5, so 0..1
 * maps to 0.5..1.5.
 */
using UnityEngine;

public class OneShotScr : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
	{
		base.audio.pitch = this.PitchSlider.GetComponent<UISlider>().value + 0.5f;
	}

    private void OnPress(bool pressed)
	{
		if (pressed)
		{
			base.audio.Play();
		}
	}

    public GameObject PitchSlider;
}
