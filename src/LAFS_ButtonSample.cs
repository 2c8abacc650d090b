/*
 * Opens the file browser for this object, or toggles playback. A press with no clip opens the
 * browser at once. With a clip, a quick press and release toggles playback, while holding longer
 * than V_timer_reload seconds stops playback and opens the browser. Dragging off cancels the hold.
 */
using UnityEngine;

public class LAFS_ButtonSample : MonoBehaviour
{
	public GameObject Obj_LAFS;

	public float V_timer_reload = 2f;

	private bool isPressed;

	private float V_Timer;

    void Start()
    {
    }

    void Update()
	{
		if (this.isPressed && Time.time - this.V_Timer > this.V_timer_reload)
		{
			base.audio.Stop();
			this.isPressed = false;
			this.Obj_LAFS.GetComponent<LAFS_MainScr>().Init(base.gameObject);
		}
	}

    private void OnPress(bool pressed)
	{
		if (pressed)
		{
			if (base.audio.clip != null)
			{
				this.isPressed = true;
				this.V_Timer = Time.time;
			}
			else
			{
				this.Obj_LAFS.GetComponent<LAFS_MainScr>().Init(base.gameObject);
			}
		}
		else
		{
			if (this.isPressed && base.audio.clip != null)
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
			this.isPressed = false;
		}
	}

    private void OnDragOut()
	{
		this.isPressed = false;
	}
}
