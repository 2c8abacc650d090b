/*
 * On each press, stops this object's clip if it is playing and plays it otherwise. Releases and a
 * missing clip do nothing.
 */
using UnityEngine;

public class LAFS_PlaySound : MonoBehaviour
{
	void Start()
	{
	}

    void Update()
    {
    }

    private void OnPress(bool pressed)
	{
		if (pressed && base.audio.clip != null)
		{
			if (base.audio.isPlaying)
			{
				base.audio.Stop();
			}
			else
			{
				base.audio.Play();
			}
		}
	}
}
