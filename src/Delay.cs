using UnityEngine;

/// <summary>
/// An echo: each frame comes back after the delay time, fed back by the decay, and is mixed with
/// the dry sound by the mix level.
/// </summary>
public class Delay : SoundEffect
{
    public Delay(float V_max_time)
    {
        this.buffer_l = new float[System.Math.Max(1, (int)(V_max_time * AudioSettings.outputSampleRate))];
        this.buffer_r = new float[this.buffer_l.Length];
        this.V_length = this.buffer_l.Length;
    }

    /// <summary>
    /// Knob 0..1 over the maximum time given to the constructor.
    /// </summary>
    public void SetDelay(float V_delay)
    {
        this.V_length = (int)Mathf.Clamp(V_delay * this.buffer_l.Length, 1f, this.buffer_l.Length);
    }

    public void SetDecay(float V_decay)
    {
        this.V_decay = V_decay;
    }

    /// <summary>
    /// 0 gives only the dry sound, 1 only the echo.
    /// </summary>
    public void SetMixLevel(float V_mix)
    {
        this.V_mix = V_mix;
    }

    public void Reset()
    {
        System.Array.Clear(this.buffer_l, 0, this.buffer_l.Length);
        System.Array.Clear(this.buffer_r, 0, this.buffer_r.Length);
        this.position = 0;
    }

    protected override void Process(ref float sample_l, ref float sample_r)
    {
        if (this.position >= this.V_length)
        {
            this.position = 0;
        }
        float echo_l = this.buffer_l[this.position];
        float echo_r = this.buffer_r[this.position];
        this.buffer_l[this.position] = sample_l + echo_l * this.V_decay;
        this.buffer_r[this.position] = sample_r + echo_r * this.V_decay;
        this.position++;
        sample_l = sample_l * (1f - this.V_mix) + echo_l * this.V_mix;
        sample_r = sample_r * (1f - this.V_mix) + echo_r * this.V_mix;
    }

    private float[] buffer_l;

    private float[] buffer_r;

    private int V_length;

    private int position;

    private float V_decay;

    private float V_mix;
}
