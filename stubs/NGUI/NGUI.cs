// Stand-in for the NGUI kit, not NGUI's code: widgets that hold what the scripts set, the tween,
// the slider and scroll view a drag moves, and the touch that NGUI's input sends to an object.
using UnityEngine;

public class UIRect : MonoBehaviour
{
	public class AnchorPoint
	{
		public Transform target;
		public float relative;
		public int absolute;
	}
}

public class UIWidget : UIRect
{
	public AnchorPoint leftAnchor = new AnchorPoint();
	public AnchorPoint rightAnchor = new AnchorPoint();
	public AnchorPoint topAnchor = new AnchorPoint();
	public AnchorPoint bottomAnchor = new AnchorPoint();
	public float alpha = 1f;
	public int width = 100;
	public int height = 100;
	public Color color = new Color(1f, 1f, 1f);

	/// <summary>
	/// Left, bottom, right and top edges around the widget's centre.
	/// </summary>
	public Vector4 drawingDimensions
	{
		get { return new Vector4(-this.width / 2f, -this.height / 2f, this.width / 2f, this.height / 2f); }
	}
}

public class UISprite : UIWidget
{
	public enum Type
	{
		Simple,
		Filled
	}

	public enum FillDirection
	{
		Horizontal,
		Radial360
	}

	public string spriteName;
	public Type type;
	public FillDirection fillDirection;
	public bool invert;
	public float fillAmount = 1f;
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UIPanel : UIRect
{
}

/// <summary>
/// A drag along x moves the value, 200 pixels over the whole range.
/// </summary>
public class UISlider : UIWidget
{
	public float value;

	private void OnDrag(Vector2 delta)
	{
		this.value = Mathf.Clamp(this.value + delta.x * 0.005f, 0f, 1f);
	}
}

/// <summary>
/// A drag moves the view up or down by the drag.
/// </summary>
public class UIScrollView : MonoBehaviour
{
	private void OnDrag(Vector2 delta)
	{
		Vector3 position = base.transform.localPosition;
		base.transform.localPosition = new Vector3(position.x, position.y + delta.y, position.z);
	}
}

/// <summary>
/// Moves its object from from to to over duration seconds while enabled, then turns itself off.
/// </summary>
public class TweenPosition : MonoBehaviour
{
	public Vector3 from;
	public Vector3 to;
	public float duration = 1f;
	private float factor;

	private void Update()
	{
		this.factor = Mathf.Clamp(this.factor + Time.deltaTime / this.duration, 0f, 1f);
		base.transform.localPosition = new Vector3(this.from.x + (this.to.x - this.from.x) * this.factor, this.from.y + (this.to.y - this.from.y) * this.factor, this.from.z + (this.to.z - this.from.z) * this.factor);
		if (this.factor >= 1f)
		{
			this.enabled = false;
		}
	}

	public void ResetToBeginning()
	{
		this.factor = 0f;
		base.transform.localPosition = this.from;
	}

	public void Play()
	{
		this.enabled = true;
	}
}

public static class UICamera
{
	/// <summary>
	/// Sends a touch's message to the scripts of an active object with an enabled collider, as
	/// NGUI's input does; returns false and sends nothing otherwise.
	/// </summary>
	public static bool Notify(GameObject go, string funcName, object obj)
	{
		if (go == null || !go.activeInHierarchy || go.collider == null || !go.collider.enabled)
		{
			return false;
		}
		go.SendMessage(funcName, obj);
		return true;
	}
}
