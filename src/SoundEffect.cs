using UnityEngine;

/// <summary>
/// One effect of EffectRack's chain, fed one stereo frame at a time.
/// </summary>
public abstract class SoundEffect
{
    public bool effectEnabled;

    /// <summary>
    /// A disabled effect leaves the sample as it is.
    /// </summary>
    public void NextSample(ref float sample_l, ref float sample_r)
    {
        if (this.effectEnabled)
        {
            this.Process(ref sample_l, ref sample_r);
        }
    }

    protected abstract void Process(ref float sample_l, ref float sample_r);
}
