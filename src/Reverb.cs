using UnityEngine;

/// <summary>
/// A room: combs of feedback delays in parallel, then two all-pass filters, one set a channel. The
/// decay sets how long the tail rings, and the mix level how much of it is heard.
/// </summary>
public class Reverb : SoundEffect
{
    // Comb and all-pass lengths in samples at 44100 Hz; the right channel's are a little longer.
    private static readonly int[] comb_lengths = { 1116, 1188, 1277, 1356, 1422, 1491, 1557, 1617 };

    private static readonly int[] allpass_lengths = { 556, 441 };

    private const int stereo_spread = 23;

    public Reverb(int V_combs)
    {
        this.combs = new float[2, V_combs][];
        this.allpasses = new float[2, allpass_lengths.Length][];
        this.comb_pos = new int[2, V_combs];
        this.allpass_pos = new int[2, allpass_lengths.Length];
        float scale = AudioSettings.outputSampleRate / 44100f;
        for (int c = 0; c < 2; c++)
        {
            for (int i = 0; i < V_combs; i++)
            {
                this.combs[c, i] = new float[(int)((comb_lengths[i % comb_lengths.Length] + c * stereo_spread) * scale)];
            }
            for (int i = 0; i < allpass_lengths.Length; i++)
            {
                this.allpasses[c, i] = new float[(int)((allpass_lengths[i] + c * stereo_spread) * scale)];
            }
        }
    }

    /// <summary>
    /// 0..1 sets the combs' feedback from 0.5 to 0.95, so the tail always dies away.
    /// </summary>
    public void SetDecay(float V_decay)
    {
        this.V_feedback = 0.5f + 0.45f * V_decay;
    }

    /// <summary>
    /// 0 gives only the dry sound, 1 only the reverb.
    /// </summary>
    public void SetMixLevel(float V_mix)
    {
        this.V_mix = V_mix;
    }

    protected override void Process(ref float sample_l, ref float sample_r)
    {
        sample_l = sample_l * (1f - this.V_mix) + this.Wet(0, sample_l) * this.V_mix;
        sample_r = sample_r * (1f - this.V_mix) + this.Wet(1, sample_r) * this.V_mix;
    }

    private float Wet(int c, float input)
    {
        int count = this.combs.GetLength(1);
        float output = 0f;
        for (int i = 0; i < count; i++)
        {
            float[] comb = this.combs[c, i];
            int pos = this.comb_pos[c, i];
            output += comb[pos] / count;
            comb[pos] = input + comb[pos] * this.V_feedback;
            this.comb_pos[c, i] = (pos + 1) % comb.Length;
        }
        for (int i = 0; i < allpass_lengths.Length; i++)
        {
            float[] allpass = this.allpasses[c, i];
            int pos = this.allpass_pos[c, i];
            float delayed = allpass[pos];
            allpass[pos] = output + delayed * 0.5f;
            output = delayed - output * 0.5f;
            this.allpass_pos[c, i] = (pos + 1) % allpass.Length;
        }
        return output;
    }

    private float[,][] combs;

    private float[,][] allpasses;

    private int[,] comb_pos;

    private int[,] allpass_pos;

    private float V_feedback = 0.5f;

    private float V_mix;
}
