/*
 * Runs an in-app file browser for picking a wav or mp3 file and loading it onto a chosen object's
 * AudioSource. Awake stretches the panel across UI Root, ending at a Banner object when one
 * exists. Init shows the panel, remembers the target and lists the last opened directory, falling
 * back to a root taken from persistentDataPath. LoadFileSystem rebuilds the list through
 * LAFS_SliderSystem and saves each path it opens to PlayerPrefs. LoadAudioFile rejects files over
 * 2 MiB; otherwise a coroutine loads the file and, on success, assigns the clip and closes the
 * panel.
 */
using System;
using UnityEngine;

public class LAFS_MainScr : MonoBehaviour
{
	private void Awake()
	{
		this.Obj_panel = base.transform.FindChild("LAFS_Panel").gameObject;
		this.Obj_main = this.Obj_panel.transform.FindChild("LAFS_main_panel").gameObject;
		this.Obj_panel.GetComponent<UISprite>().leftAnchor.target = GameObject.Find("UI Root").transform;
		this.Obj_panel.GetComponent<UISprite>().leftAnchor.relative = 0f;
		this.Obj_panel.GetComponent<UISprite>().rightAnchor.target = GameObject.Find("UI Root").transform;
		this.Obj_panel.GetComponent<UISprite>().rightAnchor.relative = 1f;
		this.Obj_panel.GetComponent<UISprite>().topAnchor.target = GameObject.Find("UI Root").transform;
		this.Obj_panel.GetComponent<UISprite>().topAnchor.relative = 1f;
		if (GameObject.Find("Banner") != null)
		{
			this.Obj_panel.GetComponent<UISprite>().bottomAnchor.target = GameObject.Find("Banner").transform;
			this.Obj_panel.GetComponent<UISprite>().bottomAnchor.relative = 1f;
			// An offset of -2 places the panel's bottom just inside the banner's top edge.
			this.Obj_panel.GetComponent<UISprite>().bottomAnchor.absolute = -2;
		}
		else
		{
			this.Obj_panel.GetComponent<UISprite>().bottomAnchor.target = GameObject.Find("UI Root").transform;
			this.Obj_panel.GetComponent<UISprite>().bottomAnchor.relative = 0f;
		}
	}

    private void Start()
    {
    }

    private void Update()
	{
		if (this.isClearSavedPath)
		{
			// The flag clears itself, so the stored path is blanked only once.
			this.isClearSavedPath = false;
			PlayerPrefs.SetString("LAFS_path", string.Empty);
		}
	}

    public void Init(GameObject Obj)
	{
		this.Obj_panel.SetActive(true);
		this.Obj_for_clip = Obj;
		this.PreloadFileSystem();
		this.Obj_hide.SetActive(false);
	}

    public void CloseWindow()
    {
        this.Obj_hide.SetActive(true);
        this.Obj_panel.SetActive(false);
    }

    private void PreloadFileSystem()
	{
		// Prefers the in-memory path, then the saved one, then a fallback root.
		if (this.V_current_path == string.Empty || this.V_current_path == null)
		{
			this.V_current_path = PlayerPrefs.GetString("LAFS_path");
		}
		if (this.V_current_path == string.Empty || this.V_current_path == null)
		{
			// Keeps persistentDataPath up to its first separator and appends '/'. C:/Users/x gives
			// C:/, and a path starting with / gives just /.
			this.V_ran = Application.persistentDataPath;
			for (int i = 0; i < this.V_ran.Length; i++)
			{
				if (this.V_ran[i] == '/' || this.V_ran[i] == '\\')
				{
					break;
				}
				this.V_current_path += this.V_ran[i];
			}
			this.V_current_path += '/';
		}
		this.LoadFileSystem(this.V_current_path);
	}

    /// <summary>
    /// A path that does not exist, or whose listing is denied, changes nothing, so the previous
    /// listing and saved path stay.
    /// </summary>
    public void LoadFileSystem(string V_path)
	{
		if (System.IO.Directory.Exists(V_path))
		{
			string[] directories;
			try
			{
				directories = System.IO.Directory.GetDirectories(V_path);
			}
			catch (UnauthorizedAccessException)
			{
				return;
			}
			this.Obj_panel.transform.FindChild("LAFS_UpperPanel").FindChild("LAFS_label_way").GetComponent<UILabel>().text = V_path;
			PlayerPrefs.SetString("LAFS_path", V_path);
			this.V_current_path = V_path;
			// length trims the parent path off each entry to give its display name, so under
			// C:/Music/ the entry C:/Music/Rock shows as Rock.
			int length = V_path.Length;
			this.ClearFileBrowser();
			GameObject element;
			for (int i = 0; i < directories.Length; i++)
			{
				// At most 100 folders are listed.
				if (i >= 100)
				{
					break;
				}
				string V_path_s = string.Empty;
				for (int j = length; j < directories[i].Length; j++)
				{
					V_path_s += directories[i][j];
				}
				element = this.Obj_main.GetComponent<LAFS_SliderSystem>().AddElement(false);
				element.GetComponent<LAFS_slider_element>().SetPath(directories[i], V_path_s, string.Empty, true);
			}
			string[] files = System.IO.Directory.GetFiles(V_path);
			for (int k = 0; k < files.Length; k++)
			{
				// This limit counts every file, so files beyond the first 300 are skipped whether
				// they are audio or not.
				if (k >= 300)
				{
					break;
				}
				string V_path_s = string.Empty;
				for (int l = length; l < files[k].Length; l++)
				{
					V_path_s += files[k][l];
				}
				string extension = string.Empty;
				// The type is the last three characters, compared case-sensitively, so WAV or flac
				// files are not listed.
				for (int m = 0; m < 3; m++)
				{
					extension += files[k][files[k].Length - 3 + m];
				}
				if (extension == "wav" || extension == "mp3")
				{
					element = this.Obj_main.GetComponent<LAFS_SliderSystem>().AddElement(false);
					element.GetComponent<LAFS_slider_element>().SetPath(files[k], V_path_s, extension, false);
				}
			}
			this.Obj_main.GetComponent<LAFS_SliderSystem>().V_up_time_sv = 2;
		}
	}

    private void ClearFileBrowser()
	{
		GameObject anchor = this.Obj_main.transform.FindChild("LAFS_slider_Anchor").gameObject;
		// Destroy takes effect at the end of the frame, so childCount stays fixed during the loop
		// and every child is removed.
		for (int i = 0; i < anchor.transform.childCount; i++)
		{
			UnityEngine.Object.Destroy(anchor.transform.GetChild(i).gameObject);
		}
		this.Obj_main.GetComponent<LAFS_SliderSystem>().SliderUp(true, 1f, 0f);
	}

    public void GoBackFolder()
	{
		int separator = 0;
		// Starts at the second-to-last character so a trailing separator is skipped, so
		// C:/Music/Rock/ goes back to C:/Music/. A separator at index 0 or 1, as in /sdcard/,
		// counts as the top level, and only Android then lists /.
		for (int i = this.V_current_path.Length - 2; i >= 0; i--)
		{
			if (this.V_current_path[i] == '\\' || this.V_current_path[i] == '/')
			{
				separator = i;
				break;
			}
		}
		if (separator > 1)
		{
			string V_path = string.Empty;
			for (int j = 0; j <= separator; j++)
			{
				V_path += this.V_current_path[j];
			}
			this.LoadFileSystem(V_path);
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			this.LoadFileSystem("/");
		}
	}

    public void LoadAudioFile(string path)
	{
		if (System.IO.File.Exists(path))
		{
			System.IO.FileInfo fileInfo = new System.IO.FileInfo(path);
			// 2097152 bytes is 2 MiB; larger files show the message label instead of loading.
			if (fileInfo.Length > 2097152L)
			{
				this.Obj_panel.transform.FindChild("LAFS_UpperPanel").FindChild("LAFS_label_message").GetComponent<UILabel>().alpha = 1f;
			}
			else
			{
				base.StartCoroutine(this.LoadAudioFileCoroutine(path));
			}
		}
	}

    private void LoadAudioFile_Fin()
	{
		// Shows the hidden object again, gives the clip to the object chosen in Init, and closes
		// the panel.
		this.Obj_hide.SetActive(true);
		this.Obj_for_clip.audio.clip = this.LoadedClip;
		this.LoadedClip = null;
		this.Obj_panel.SetActive(false);
	}

    private System.Collections.IEnumerator LoadAudioFileCoroutine(string path)
	{
		AudioClip new_clip = null;
		string type = string.Empty;
		int i = path.Length - 3;
		while (i < path.Length)
		{
			type += path[i];
			i++;
		}
		// Tries three URL forms in turn and keeps the first that loads without an error.
		WWW www = new WWW("file: //" + path);
		yield return www;
		if (www.error != null)
		{
			Debug.Log(www.error);
			www = new WWW("file://" + path);
			yield return www;
			if (www.error != null)
			{
				Debug.Log(www.error);
				www = new WWW("file:///" + path);
				yield return www;
				if (www.error != null)
				{
					Debug.Log(www.error);
				}
			}
		}
		if (www.error == null)
		{
			// Any other type leaves new_clip null.
			if (type == "mp3")
			{
				new_clip = www.GetAudioClip(false, false, AudioType.MPEG);
			}
			else if (type == "wav")
			{
				new_clip = www.GetAudioClip(false, false, AudioType.WAV);
			}
			// Only a completed download assigns the clip and closes the browser; otherwise the
			// panel stays open.
			if (www.progress == 1f)
			{
				this.LoadedClip = new_clip;
				this.LoadedClip.name = "SystemFile";
				new_clip = null;
				this.LoadAudioFile_Fin();
			}
		}
		www = null;
		// Unloads assets that are no longer referenced, whether or not the load succeeded.
		Resources.UnloadUnusedAssets();
		yield break;
	}

    public GameObject Obj_hide;
    private GameObject Obj_panel;
    private GameObject Obj_main;
	private GameObject Obj_for_clip;
	public AudioClip LoadedClip;
	public bool isClearSavedPath;
	private string V_current_path;
	private string V_ran;
}
