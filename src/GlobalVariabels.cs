using UnityEngine;

/// <summary>
/// Values the scripts share. The scene object of this name carries the AudioSource that replays the
/// saved take.
/// </summary>
public class GlobalVariabels : MonoBehaviour
{
    public static float savedClipTime;

    public static bool RecordToFileActive;

    public static bool showPath;

    public static float TimerForLine;

    public static bool TimerIsActive;
}
