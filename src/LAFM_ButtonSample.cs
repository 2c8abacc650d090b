/*
 * Drives one record button inside a track window. Releasing the button while ButtonPressScript
 * reports it pressed starts a microphone take through LAFM_MainScr and locks the other RecButtons.
 * The next press finishes the take, keeps the trimmed clip, hands it to RecordScript to save, and
 * unlocks those buttons. Every frame it sets playback volume from the track fader times the global
 * fader, sets pan from a third fader, and keeps the ProgressLine tween spanning the window. It
 * depends on children of its parent named Slider1, Slider3, ProgressLine, WaveVisual and
 * Button2(Stop).
 */
using UnityEngine;

public class LAFM_ButtonSample : MonoBehaviour
{
    void Awake()
    {
    }

    void Start()
    {
        this.Window = base.transform.parent.gameObject;
        // FindChild looks only at direct children, so ProgressLine must be a sibling of this
        // button.
        this.ProgressLine = base.transform.parent.FindChild("ProgressLine").gameObject;
        this.buttonActive = true;
        this.windowSize = this.Window.GetComponent<UISprite>().drawingDimensions.x;
        Debug.Log("Window size = " + this.windowSize);
        // The sweep runs from +windowSize to -windowSize on x, so a windowSize of 200 moves the
        // line from x 200 to -200.
        this.ProgressLine.GetComponent<TweenPosition>().from.x = this.windowSize;
        this.ProgressLine.GetComponent<TweenPosition>().to.x =-1 * this.windowSize;
    }

    void Update()
    {
        // These are reapplied every frame, so any other change to from.x or to.x lasts at most one
        // frame.
        this.ProgressLine.GetComponent<TweenPosition>().from.x = this.windowSize;
        this.ProgressLine.GetComponent<TweenPosition>().to.x = -1 * this.windowSize;
        if (base.audio.clip != null)
        {
            // Volume is the product of the two faders. A local 0.5 and a global 0.8 give 0.4.
            base.audio.volume = base.transform.parent.FindChild("Slider1").FindChild("Krut1").FindChild("Texture").GetComponent<UIFader>().value * GameObject.Find("GlobVolSlider").transform.FindChild("Krut1").FindChild("Texture").GetComponent<UIFader>().value;
            // Maps the fader's 0..1 onto pan -1..1, so 0.5 is centre and 0.75 gives 0.5.
            base.audio.pan = (base.transform.parent.FindChild("Slider3").FindChild("Krut1").FindChild("Texture").GetComponent<UIFader>().value - 0.5f) * 2;
        }
        if (startTimer)
        {
            GlobalVariabels.savedClipTime += Time.deltaTime; 
        }
		// Fires only while no take is running: playback stops and a new take starts on this
		// object.
		if (this.isPressed && Time.time - this.V_Timer > this.V_timer_reload && !this.Obj_LAFM.GetComponent<LAFM_MainScr>().isRecording_sv)
		{
			base.audio.Stop();
			this.isPressed = false;
			this.StartInit();
        }
        if ((base.audio.isPlaying) && (base.audio.clip != null) && (base.audio.time>=base.audio.clip.length))
        {
            base.audio.Stop();
        }
        if (this.timerTrigger)
        {
            personalTimer += Time.deltaTime;
        }
        // At 160 seconds it replays a full press and release on ButtonPressScript and on this
        // script. During a take, that press ends the take and zeroes personalTimer.
        if (personalTimer >= 160f)
        {
            this.GetComponent<ButtonPressScript>().OnPress(true);
            this.GetComponent<ButtonPressScript>().OnPress(false);
            this.OnPress(true);
            this.OnPress(false);
        }
    }

    public void OnPress(bool pressed)
	{
        GameObject[] ListOfButtons = GameObject.FindGameObjectsWithTag("RecButtons");
        if (pressed)
        {            
            if (GlobalVariabels.RecordToFileActive && !this.Obj_LAFM.GetComponent<LAFM_MainScr>().isRecording_sv)
            {
                GameObject.Find("GlobalVariabels").audio.clip = this.savedClip;
                GameObject.Find("GlobalVariabels").audio.Play();
            }
			if (this.Obj_LAFM.GetComponent<LAFM_MainScr>().isRecording_sv)
			{
                this.Obj_LAFM.GetComponent<LAFM_MainScr>().FinishRec();
                this.Obj_LAFM.GetComponent<LAFM_MainScr>().StopListening();
                this.buttonActive = false;
                // StartInit passes this object as the target, so FinishRec has just placed the
                // trimmed clip on this AudioSource.
                this.savedClip = this.audio.clip;
                startTimer = false;
                GameObject.Find("Camera").GetComponent<RecordScript>().My_Clip = base.audio.clip;
                GameObject.Find("Camera").GetComponent<RecordScript>().WR = base.transform.parent.FindChild("WaveVisual").GetComponent<WaveRenderer>();
                GameObject.Find("Camera").GetComponent<RecordScript>().SaveRec();
                this.timerTrigger = false;
                this.personalTimer = 0;
                GlobalVariabels.savedClipTime = base.audio.clip.length;
                // Matches the sweep duration to the clip length, so the line crosses the window in
                // the clip's playing time.
                base.transform.parent.FindChild("ProgressLine").GetComponent<TweenPosition>().duration = base.audio.clip.length;
                for (int i = 0; i < ListOfButtons.Length; i++)
                {
                    if (ListOfButtons[i] != this.gameObject)
                    {
                        ListOfButtons[i].collider.enabled = true;
                    }
                }
                return;
			}
            // Reached only when no take is running: stops playback through the Stop button and
            // clears the clip before a new take.
            base.transform.parent.FindChild("Button2(Stop)").GetComponent<StopButon>().OnPress(true);
            base.audio.clip = null;
            if (GlobalVariabels.RecordToFileActive && !this.Obj_LAFM.GetComponent<LAFM_MainScr>().isRecording_sv)
            {
                base.transform.parent.FindChild("ProgressLine").GetComponent<TweenPosition>().ResetToBeginning();
                base.transform.parent.FindChild("ProgressLine").GetComponent<TweenPosition>().enabled = true;
                GlobalVariabels.showPath = true;
            }
        }
        else
        {
            if (this.GetComponent<ButtonPressScript>().buttonPressed)
            {
                // Turning off the other buttons' colliders keeps them from taking presses while
                // this one records; the finish path turns them back on.
                for (int i = 0; i < ListOfButtons.Length; i++)
                {
                    if (ListOfButtons[i] != this.gameObject)
                    {
                        ListOfButtons[i].collider.enabled = false;
                    }
                }
                startTimer = true;
                this.StartInit();
                Debug.Log("TimerLog");
                this.timerTrigger = true;
            }
            return;
        }
        // Only the idle press path gets here, since both the recording path and the release path
        // return first.
        this.isPressed = false;
        this.buttonActive = true;
    }

    private void OnDragOut()
    {
        this.isPressed = false;
    }

    private void StartInit()
    {
        this.Obj_LAFM.GetComponent<LAFM_MainScr>().Init(base.gameObject, -1f, null, null);
    }

    public GameObject Obj_LAFM;

    public GameObject Obj_target;

    public bool isFixedTime;

    public bool isFixedByTarget;

    public float FixedTime;

    public AudioClip savedClip;

    private bool isPressed;

    private bool StopCircles;

    private float V_Timer;

    private bool buttonActive;

    private bool startTimer;

    private float windowSize;

    private float personalTimer;

    private bool timerTrigger;

    public GameObject ProgressLine;

    public GameObject Window;

    public float V_timer_reload = 2f;
}
