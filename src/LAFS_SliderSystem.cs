using UnityEngine;

/// <summary>
/// The browser's scrolling list. Rows are children of "LAFS_slider_Anchor", laid out one below the
/// other; the anchor moves to scroll them.
/// </summary>
public class LAFS_SliderSystem : MonoBehaviour
{
    public int V_up_time_sv
    {
        get
        {
            return this.V_up_time;
        }
        set
        {
            this.V_up_time = value;
        }
    }

    private void Awake()
    {
        this.Obj_anchor = base.transform.FindChild("LAFS_slider_Anchor");
    }

    private void Update()
    {
        // Destroy removes cleared rows at the end of a frame, so the rows are laid out only when
        // V_up_time frames have passed.
        if (this.V_up_time > 0)
        {
            this.V_up_time--;
            if (this.V_up_time == 0)
            {
                for (int i = 0; i < this.Obj_anchor.childCount; i++)
                {
                    this.Obj_anchor.GetChild(i).localPosition = new Vector3(0f, -i * this.V_row_height, 0f);
                }
            }
        }
        this.V_value += (this.V_target - this.V_value) * this.V_speed;
        this.Obj_anchor.localPosition = new Vector3(0f, (1f - this.V_value) * this.V_row_height * Mathf.Clamp(this.Obj_anchor.childCount - 1, 0f, 1000f), 0f);
    }

    /// <summary>
    /// A new row at the end of the list, showing nothing until SetPath. isTop scrolls back to the top.
    /// </summary>
    public GameObject AddElement(bool isTop)
    {
        GameObject element = new GameObject("LAFS_slider_element");
        element.transform.parent = this.Obj_anchor;
        element.AddComponent<UILabel>();
        element.AddComponent<BoxCollider>();
        element.AddComponent<LAFS_slider_element>();
        if (isTop)
        {
            this.SliderUp(true, 1f, 0f);
        }
        return element;
    }

    /// <summary>
    /// Scrolls to V_value, 1 at the top and 0 at the bottom: at once with isInstant, else by V_speed
    /// of the way each frame.
    /// </summary>
    public void SliderUp(bool isInstant, float V_value, float V_speed)
    {
        this.V_target = V_value;
        this.V_speed = V_speed;
        if (isInstant)
        {
            this.V_value = V_value;
        }
    }

    public float V_row_height = 40f;

    private Transform Obj_anchor;

    private int V_up_time;

    private float V_value = 1f;

    private float V_target = 1f;

    private float V_speed;
}
