/*
 * Records from the first microphone into a looping 44.1 kHz clip, then trims leading and trailing
 * silence and gives the result to a target's AudioSource. Init starts a take through InitMicro,
 * which also starts RecordScript and disables the Play and Stop colliders. FinishRec stops the
 * microphone through StopListening, which re-enables those colliders, then runs CutClip. Update
 * ends a take after V_time_max seconds or, with V_timeout set, after that many quiet seconds, and
 * drives optional progress and volume widgets by moving one anchor for the chosen side. Init
 * during a take returns false, and FinishRec outside a take does nothing.
 */
using System;
using UnityEngine;

public class LAFM_MainScr : MonoBehaviour
{
    public float V_vol_level_sv
    {
        get
        {
            return this.V_vol_level;
        }
    }

    /// <summary>
    /// Shows the sample count in seconds at 44100 per second. Setting 0.5 stores 22050, and the int
    /// cast drops any fraction of a sample.
    /// </summary>
    public float V_samp_pass_sv
    {
        get
        {
            return this.V_samp_pass / 44100f;
        }
        set
        {
            this.V_samp_pass = (int)(value * 44100f);
        }
    }

    /// <summary>
    /// Uses the same seconds-to-samples conversion as V_samp_pass_sv.
    /// </summary>
    public float V_samp_smooth_start_sv
    {
        get
        {
            return this.V_samp_smooth_start / 44100f;
        }
        set
        {
            this.V_samp_smooth_start = (int)(value * 44100f);
        }
    }

    /// <summary>
    /// Uses the same seconds-to-samples conversion as V_samp_pass_sv.
    /// </summary>
    public float V_samp_smooth_fin_sv
    {
        get
        {
            return this.V_samp_smooth_fin / 44100f;
        }
        set
        {
            this.V_samp_smooth_fin = (int)(value * 44100f);
        }
    }

    public bool isRecording_sv
    {
        get
        {
            return this.isRecording;
        }
    }

    public bool Init(GameObject Obj, float V_fix_time = -1f, GameObject Obj_progress_bar = null, GameObject Obj_volAn = null)
	{
		// Only the default -1 copies V_fixed_time_set into V_fixed_time. This runs even when Init
		// then fails.
		if (V_fix_time == -1f)
		{
			this.V_fixed_time = this.V_fixed_time_set;
		}
		// Short-circuit evaluation means InitMicro is not called while a take is running. Without
		// a microphone the method returns false.
		if (!this.isRecording && this.InitMicro())
		{
			this.Obj_target = Obj;
			// Null arguments keep whichever widgets are already assigned.
			if (Obj_progress_bar != null)
			{
				this.Obj_ProgressBar = Obj_progress_bar;
			}
			if (Obj_volAn != null)
			{
				this.Obj_VolAnalyze = Obj_volAn;
			}
			if (this.isProgressBar && this.Obj_ProgressBar != null)
			{
				// Each side grows the bar from one edge by moving the opposite anchor. It starts
				// at 20% of the span, and Update widens it to 100%.
				if (this.Ev_side_ProgressBar == E_lafm_side.Left_right)
				{
					this.Obj_ProgressBar.GetComponent<UIWidget>().rightAnchor.relative = 0.2f;
				}
				if (this.Ev_side_ProgressBar == E_lafm_side.Right_left)
				{
					this.Obj_ProgressBar.GetComponent<UIWidget>().leftAnchor.relative = 1f - 0.2f;
				}
				if (this.Ev_side_ProgressBar == E_lafm_side.Down_up)
				{
					this.Obj_ProgressBar.GetComponent<UIWidget>().topAnchor.relative = 0.2f;
				}
				if (this.Ev_side_ProgressBar == E_lafm_side.Up_down)
				{
					this.Obj_ProgressBar.GetComponent<UIWidget>().bottomAnchor.relative = 1f - 0.2f;
				}
				this.Obj_ProgressBar.GetComponent<UIWidget>().alpha = 1f;
			}
			this.position = 0;
			// A looping clip acts as a ring buffer. It is rounded up to whole seconds, so 15.5 s
			// records into 16 s and does not wrap.
			this._clip = Microphone.Start(this.deviceName, true, Mathf.CeilToInt(this.V_time_max), 44100);
			iPhoneSpeaker.ForceToSpeaker();
			this.isRecording = true;
			// V_time marks the start of the take for the elapsed-time checks in Update.
			this.V_time = Time.time;
			return true;
		}
		return false;
	}

    public void FinishRec()
	{
		// If CutClip finds only zeros it does not rebuild clip, so the target gets the previous
		// take's clip or null.
		if (this.isRecording && this.Obj_target != null)
		{
			this.StopListening();
			this.CutClip();
			this.Obj_target.audio.clip = this.clip;
			if (this.isProgressBar && this.Obj_ProgressBar != null)
			{
				this.Obj_ProgressBar.GetComponent<UIWidget>().alpha = 0f;
			}
		}
	}

    public bool InitMicro()
	{
		this.micIn = false;
		this.isRecording = false;
		if (Microphone.devices.Length != 0)
		{
			this.micIn = true;
			// Always records from the first listed device.
			this.deviceName = Microphone.devices[0];
			GameObject.Find("Camera").GetComponent<RecordScript>().StartRec();
			GlobalVariabels.TimerForLine = 0f;
			GlobalVariabels.TimerIsActive = true;
			GameObject.Find("Button1(Play)").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("Button2(Stop)").GetComponent<BoxCollider>().enabled = false;
		}
		else
		{
			this.micIn = false;
			Debug.Log("Microphone not Connected");
		}
		// Starting the silence timer here means a quiet opening already counts toward V_timeout.
		if (this.V_timeout != 0f)
		{
			this.V_timeout_step = Time.time;
		}
		return this.micIn;
	}

    void Update()
	{
		if (GlobalVariabels.TimerIsActive)
		{
			GlobalVariabels.TimerForLine += Time.deltaTime;
		}
		// While recording, this anchor is written again later in the frame with average_volume
		// whenever that is measured.
		if (this.isVolAnalyze && this.Obj_VolAnalyze != null)
		{
			if (this.Ev_side_VolAnalyze == E_lafm_side.Left_right)
			{
				this.Obj_VolAnalyze.GetComponent<UIWidget>().rightAnchor.relative = this.V_vol_level;
			}
			if (this.Ev_side_VolAnalyze == E_lafm_side.Right_left)
			{
				this.Obj_VolAnalyze.GetComponent<UIWidget>().leftAnchor.relative = 1f - this.V_vol_level;
			}
			if (this.Ev_side_VolAnalyze == E_lafm_side.Down_up)
			{
				this.Obj_VolAnalyze.GetComponent<UIWidget>().topAnchor.relative = this.V_vol_level;
			}
			if (this.Ev_side_VolAnalyze == E_lafm_side.Up_down)
			{
				this.Obj_VolAnalyze.GetComponent<UIWidget>().bottomAnchor.relative = 1f - this.V_vol_level;
			}
		}
		// Falls 0.01 per frame; while recording, GetMicrophoneData raises it again later in the
		// same frame. A value of 0.005 drops to -0.005.
		if (this.V_vol_level > 0f)
		{
			this.V_vol_level -= 0.01f;
		}
		if (this.isRecording)
		{
			// Stops once elapsed time passes V_time_max, before the looping clip wraps.
			if (Time.time - this.V_time > this.V_time_max)
			{
				this.FinishRec();
			}
			else if (this.isProgressBar && this.Obj_ProgressBar != null)
			{
				// The bar fraction grows from 0.2 to 1 over the take. At 7.5 s of a 15 s limit it
				// is 0.2 + 0.8 × 0.5 = 0.6.
				if (this.Ev_side_ProgressBar == E_lafm_side.Left_right)
				{
					this.Obj_ProgressBar.GetComponent<UIWidget>().rightAnchor.relative = 0.2f + 0.8f * ((Time.time - this.V_time) / this.V_time_max);
				}
				if (this.Ev_side_ProgressBar == E_lafm_side.Right_left)
				{
					this.Obj_ProgressBar.GetComponent<UIWidget>().leftAnchor.relative = 1f - (0.2f + 0.8f * ((Time.time - this.V_time) / this.V_time_max));
				}
				if (this.Ev_side_ProgressBar == E_lafm_side.Down_up)
				{
					this.Obj_ProgressBar.GetComponent<UIWidget>().topAnchor.relative = 0.2f + 0.8f * ((Time.time - this.V_time) / this.V_time_max);
				}
				if (this.Ev_side_ProgressBar == E_lafm_side.Up_down)
				{
					this.Obj_ProgressBar.GetComponent<UIWidget>().bottomAnchor.relative = 1f - (0.2f + 0.8f * ((Time.time - this.V_time) / this.V_time_max));
				}
			}
			if (this.isVolAnalyze || this.V_timeout != 0f)
			{
				this.position = Microphone.GetPosition(this.deviceName);
				// Takes the sample_size samples just before the write position, adding the clip
				// length when start goes negative. With position 300, 712 samples and a
				// 661500-sample clip, start is 661088.
				int start = this.position - this.sample_size;
				if (start < 0)
				{
					start += this._clip.samples;
				}
				float[] samples = new float[this.sample_size];
				this._clip.GetData(samples, start);
				float sum = 0f;
				for (int i = 0; i < this.sample_size; i++)
				{
					sum += samples[i] * samples[i];
				}
				// Uses an RMS level on a 20·log10(rms + 1) scale, capped at 1. An RMS of 0.1 gives
				// 20 × log10(1.1) ≈ 0.83.
				float level = Mathf.Log10(Mathf.Sqrt(sum / this.sample_size) + 1f) * 20f;
				if (level > 1f)
				{
					level = 1f;
				}
				// Holds the peak: a louder frame jumps straight to the new level, otherwise the
				// value falls 0.01 per frame down to 0.
				if (this.average_volume < level)
				{
					this.average_volume = level;
				}
				else
				{
					this.average_volume -= 0.01f;
					if (this.average_volume < 0f)
					{
						this.average_volume = 0f;
					}
				}
				if (this.isVolAnalyze && this.Obj_VolAnalyze != null)
				{
					if (this.Ev_side_VolAnalyze == E_lafm_side.Left_right)
					{
						this.Obj_VolAnalyze.GetComponent<UIWidget>().rightAnchor.relative = this.average_volume;
					}
					if (this.Ev_side_VolAnalyze == E_lafm_side.Right_left)
					{
						this.Obj_VolAnalyze.GetComponent<UIWidget>().leftAnchor.relative = 1f - this.average_volume;
					}
					if (this.Ev_side_VolAnalyze == E_lafm_side.Down_up)
					{
						this.Obj_VolAnalyze.GetComponent<UIWidget>().topAnchor.relative = this.average_volume;
					}
					if (this.Ev_side_VolAnalyze == E_lafm_side.Up_down)
					{
						this.Obj_VolAnalyze.GetComponent<UIWidget>().bottomAnchor.relative = 1f - this.average_volume;
					}
				}
			}
			// average_volume updates when isVolAnalyze or the silence timeout is set. The timer
			// restarts whenever the level reaches V_timeout_vol.
			if (this.V_timeout != 0f)
			{
				if (this.average_volume < this.V_timeout_vol)
				{
					// V_timeout_step holds the time of the last loud frame, so the take ends after
					// V_timeout seconds of continuous quiet.
					if (Time.time - this.V_timeout_step > this.V_timeout)
					{
						this.FinishRec();
					}
				}
				else
				{
					this.V_timeout_step = Time.time;
				}
			}
		}
		// Checked again because FinishRec above may have ended the take during this frame.
		if (this.isRecording)
		{
			this.GetMicrophoneData();
		}
	}

    public void StopListening()
	{
		// A second call does nothing because isRecording is cleared here. The Play and Stop
		// colliders come back on only when a take actually ends.
		if (this.isRecording)
		{
			Microphone.End(this.deviceName);
			this.isRecording = false;
            GameObject.Find("Button1(Play)").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("Button2(Stop)").GetComponent<BoxCollider>().enabled = true;
		}
	}

    /// <summary>
    /// first is the first non-zero sample, and end is the first zero past index 100 after which
    /// every remaining sample is zero. Trailing zeros are dropped, while zero runs inside the audio
    /// are kept.
    /// </summary>
    private void CutClip()
	{
		int first = -1;
		int end = -1;
		float[] samples = new float[this._clip.samples * this._clip.channels];
		this._clip.GetData(samples, 0);
		for (int i = 0; i < samples.Length; i++)
		{
			if (samples[i] != 0f)
			{
				if (first == -1)
				{
					first = i;
				}
			}
			else if (first != -1 && i > 100)
			{
				float next = 0f;
				// Any later non-zero sample means this zero lies inside the audio.
				for (int j = 0; i + j < samples.Length; j++)
				{
					if (samples[i + j] != 0f)
					{
						next = samples[i + j];
						break;
					}
				}
				if (next == 0f)
				{
					end = i;
					break;
				}
			}
		}
		if (first != -1)
		{
			// When no all-zero tail was found, the cut runs to the end of the buffer.
			if (end == -1)
			{
				end = samples.Length;
			}
			float[] cut = new float[end - first];
			// Indices are interleaved samples. 0–2499 become silent, 2500–17499 ramp in linearly
			// so k = 10000 is scaled by 0.5, and the last 5000 ramp out so k = length − 2500 is
			// also scaled by 0.5.
			for (int k = 0; k < cut.Length; k++)
			{
				cut[k] = samples[first + k];
				if (k < 2500)
				{
					cut[k] = 0f;
				}
				else if (k < 17500)
				{
					cut[k] = cut[k] * (1f - (15000f - (k - 2500f)) / 15000f);
				}
				if (k > cut.Length - 5000)
				{
					cut[k] = cut[k] * ((cut.Length - (float)k) / 5000f);
				}
			}
			// The new clip keeps the recording's channel count and frequency.
			this.clip = AudioClip.Create("NewClip", cut.Length, this._clip.channels, this._clip.frequency, false, false);
			this.clip.SetData(cut, 0);
		}
	}

    /// <summary>
    /// Feeds V_vol_level with the largest squared sample among the last 128, times 10 and capped at
    /// 1, and only ever raises it. A peak of 0.2 gives 0.04 × 10 = 0.4.
    /// </summary>
    private void GetMicrophoneData()
	{
		int count = 128;
		float[] samples = new float[count];
		// Near the start of the buffer the window is clamped to 0 instead of wrapping.
		int start = Microphone.GetPosition(this.deviceName) - (count + 1);
		if (start < 0)
		{
			start = 0;
		}
		this._clip.GetData(samples, start);
		float peak = 0f;
		for (int i = 0; i < count; i++)
		{
			float square = samples[i] * samples[i];
			if (peak < square)
			{
				peak = square;
			}
		}
		peak *= 10f;
		if (peak > 1f)
		{
			peak = 1f;
		}
		if (this.V_vol_level < peak)
		{
			this.V_vol_level = peak;
		}
	}

    public bool isVolAnalyze;

    private float V_vol_level;

    public GameObject Obj_VolAnalyze;

    public E_lafm_side Ev_side_VolAnalyze;

    public bool isProgressBar;

    public GameObject Obj_ProgressBar;

    public E_lafm_side Ev_side_ProgressBar;

    private float V_time;

    private int V_samp_pass;

    private int V_samp_smooth_start;

    private int V_samp_smooth_fin;

    private bool isRecording;

    /// <summary>
    /// clip is the trimmed result of CutClip, while _clip is the raw looping microphone buffer.
    /// </summary>
    private AudioClip clip;

    private AudioClip _clip;

    private GameObject Obj_target;

    private bool micIn;

    private string deviceName;

    private int position;

    private int start_pos;

    private int end_pos;

    /// <summary>
    /// Peak-held loudness in 0..1 that is compared with V_timeout_vol.
    /// </summary>
    public float average_volume;

    public float V_fixed_time_set;

    private float V_fixed_time;

    /// <summary>
    /// Zero turns off both the silence timeout and the loudness sampling it needs.
    /// </summary>
    public float V_timeout;

    private float V_timeout_step;

    /// <summary>
    /// Maximum take length in seconds; Init rounds it up to whole seconds for the buffer.
    /// </summary>
    public float V_time_max = 15f;

    public int sample_size = 712;

    public float V_timeout_vol = 0.1f;
}
