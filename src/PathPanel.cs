/*
 * Fades this sprite in by 0.03 per frame while GlobalVariabels.showPath is set. At full opacity it
 * clears the flag, then fades out by 0.004 per frame.
 */
using UnityEngine;

public class PathPanel : MonoBehaviour
{
    private void Start()
	{
		this.alp = 0f;
	}

    private void Update()
	{
		base.GetComponent<UISprite>().alpha = this.alp;
		if (GlobalVariabels.showPath)
		{
			this.alp += 0.03f;
		}
		else
		{
			this.alp -= 0.004f;
		}
		if (this.alp > 1f)
		{
			this.alp = 1f;
			GlobalVariabels.showPath = false;
		}
		if (this.alp < 0f)
		{
			this.alp = 0f;
		}
	}

    private float alp;
}
