using UnityEngine;

/// <summary>
/// One row of the browser's list: it shows the name, and a press hands the path back to the browser.
/// </summary>
public class LAFS_slider_element : MonoBehaviour
{
    public void SetPath(string V_path, string V_name, string V_type, bool isFolder)
    {
        this.V_path = V_path;
        this.isFolder = isFolder;
        base.gameObject.name = V_name;
        base.GetComponent<UILabel>().text = V_name;
    }

    private void OnPress(bool pressed)
    {
        if (pressed)
        {
            LAFS_MainScr main = GameObject.Find("LAFS_Panel").transform.parent.GetComponent<LAFS_MainScr>();
            if (this.isFolder)
            {
                // LoadFileSystem cuts the parent off the names, so a folder's path ends with a
                // separator.
                main.LoadFileSystem(this.V_path + "/");
            }
            else
            {
                main.LoadAudioFile(this.V_path);
            }
        }
    }

    private string V_path;

    private bool isFolder;
}
