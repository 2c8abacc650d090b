/*
 * Runs a stereo audio chain on Unity's audio thread. Start builds a list holding a delay and a
 * reverb. Update reads two child UI faders each frame to set the delay time and reverb decay, and
 * switches each effect on only when its value is nonzero. OnAudioFilterRead passes each
 * interleaved frame through the list in order, then clamps it to [-1, 1]. The ready flag gates
 * this processing: it is set at the end of Start, cleared on destroy, and follows pause state
 * after the first pause callback.
 */
using UnityEngine;
using System.Collections.Generic;
public class EffectRack : MonoBehaviour {

    Distortion distortion;
    public bool distortion_enabled;
    [Range(0f, 1f)]
    public float dist_gain;
    [Range(0f, 1f)]
    public float dist_tone;
    [Range(0f, 1f)]
    public float dist_level;

    Delay delay;
    public bool delay_enabled;
    [Range(0f, 1f)]
    public float del_delay;
    [Range(0f, 1f)]
    public float del_decay;
    [Range(0f, 1f)]
    public float del_mix; //Dry/wet mix ratio
    float delay_previous;

    Reverb reverb;
    public bool reverb_enabled;
    [Range(0f, 1f)]
    public float rev_decay;
    [Range(0f, 1f)]
    public float rev_mix;

    Equalizer eq;
    public bool eq_enabled;
    [Range(0f, 1f)]
    public float eq_low;
    [Range(0f, 1f)]
    public float eq_mid;
    [Range(0f, 1f)]
    public float eq_high;

    Compressor compressor;
    public bool compressor_enabled;
    [Range(0f, 1f)]
    public float com_thresh;
    [Range(0f, 1f)]
    public float com_rate;
    [Range(0f, 1f)]
    public float com_gain;



    List<SoundEffect> effects;
    [HideInInspector]
    public int sampleRate;
    [HideInInspector]
    public int bufferSize;
    [HideInInspector]
    public int numBuffers;
    [HideInInspector]
    public bool ready;
    bool start = true;

    /// <summary>
    /// Caches the output sample rate and the DSP buffer size and count in Awake, which runs before
    /// Start builds the effects.
    /// </summary>
    void Awake ()
    {
        sampleRate = AudioSettings.outputSampleRate;
        AudioSettings.GetDSPBufferSize(out bufferSize, out numBuffers);
    }

    void Start ()
    {
        effects = new List<SoundEffect>();

        // Both flags are forced on here, overriding inspector values; Update later recomputes them
        // from the faders.
        delay_enabled = true;
        reverb_enabled = true;

        delay = new Delay(1.0f); 
        delay.SetDelay(del_delay); 
        delay.SetDecay(del_decay);
        delay.SetMixLevel(del_mix);
        delay.effectEnabled = delay_enabled;
        effects.Add(delay);
        reverb = new Reverb(8);
        reverb.SetDecay(rev_decay);
        reverb.SetMixLevel(rev_mix);
        reverb.effectEnabled = reverb_enabled;
        effects.Add(reverb);

        // Set last so the audio callback never walks the effects list before both effects have
        // been added.
        ready = true;
    } //Ends Start()

    void Update()
    {
        del_delay = transform.parent.FindChild("Slider4").FindChild("Krut1").FindChild("Texture").GetComponent<UIFader>().value;
        if (del_delay == 0)
        {
            delay_enabled = false;
        }
        else
        {
            delay_enabled = true;
        }
        rev_decay = transform.parent.FindChild("Slider5").FindChild("Krut1").FindChild("Texture").GetComponent<UIFader>().value;
        // SetDelay and Reset run only when the fader value moves, e.g. from 0.3 to 0.4, rather
        // than on every frame.
        if (delay_previous != del_delay)
        {
            delay.SetDelay(del_delay);
            delay.Reset();
            delay_previous = del_delay;
        }
        if (rev_decay == 0)
        {
            reverb_enabled = false;
        }
        else
        {
            reverb_enabled = true;
        }

        delay.SetDecay(del_decay);
        delay.SetMixLevel(del_mix);
        if(delay.effectEnabled != delay_enabled)
        {
            delay.effectEnabled = delay_enabled;
        }
        reverb.SetDecay(rev_decay);
        reverb.SetMixLevel(rev_mix);
        if (reverb.effectEnabled != reverb_enabled)
        {
            reverb.effectEnabled = reverb_enabled;
        }
    } //Ends update

    void OnApplicationPause(bool pauseStatus)
    {
        // The first pause callback only clears start; later calls set ready to the opposite of
        // pauseStatus.
        if(start)
        {
            start = false;
        } else
        {      
            ready = !pauseStatus;
            Debug.Log("Paused " + pauseStatus);
        }
    }

    void OnDestroy()
    {
        ready = false;
    } //Ends OnDestroy()

    void OnAudioFilterRead(float[] data, int channels)
    {
        if(ready)
        {
            // data is interleaved, so stepping by channels visits one frame at a time, and its
            // first two slots are treated as left and right.
            for(int i=0; i < data.Length; i += channels)
            {
                NextSample(ref data[i], ref data[i+1]);

                data[i] = Mathf.Clamp(data[i], -1,1);
                data[i+1] = Mathf.Clamp(data[i+1], -1,1);
            }
        }
    } //Ends OnAudioFilterRead()

    /// <summary>
    /// Effects run in list order, delay then reverb, each changing the sample pair in place.
    /// </summary>
    void NextSample(ref float sample_l, ref float sample_r)
    {
        for(int i=0; i < effects.Count; i++)
        {
            effects[i].NextSample(ref sample_l, ref sample_r);
        }
    } //Ends NextSample()

} //Ends class
