using Xunit;

public class EffectTests
{
    /// <summary>
    /// Both channels get the same sample, and only the left is kept.
    /// </summary>
    private static float[] Run(SoundEffect effect, float[] input)
    {
        float[] output = new float[input.Length];
        for (int i = 0; i < input.Length; i++)
        {
            float left = input[i];
            float right = input[i];
            effect.NextSample(ref left, ref right);
            output[i] = left;
        }
        return output;
    }

    private static float[] Impulse(int length)
    {
        float[] input = new float[length];
        input[0] = 1f;
        return input;
    }

    [Fact]
    public void DelayEchoesAfterItsTimeFedBackByDecayAndMixed()
    {
        Delay delay = new Delay(1.0f);
        delay.SetDelay(0.01f);
        delay.SetDecay(0.5f);
        delay.SetMixLevel(0.25f);
        delay.effectEnabled = true;
        float[] output = Run(delay, Impulse(1000));
        // Dry part: 1 - mix 0.25 = 0.75.
        Assert.Equal(0.75f, output[0], 5);
        Assert.Equal(0f, output[440], 5);
        // 0.01 s × 44100 = 441 samples later, the echo arrives at the mix level 0.25.
        Assert.Equal(0.25f, output[441], 5);
        // The second echo is halved by decay 0.5: 0.25 × 0.5 = 0.125.
        Assert.Equal(0.125f, output[882], 5);

        delay.Reset();
        // After Reset no echo remains, so silence in gives silence out.
        Assert.All(Run(delay, new float[1000]), s => Assert.Equal(0f, s));

        delay.effectEnabled = false;
        // A disabled effect passes its input through unchanged.
        Assert.Equal(Impulse(1000), Run(delay, Impulse(1000)));
    }

    [Fact]
    public void ReverbTailDiesAwayAndMixZeroIsDry()
    {
        Reverb reverb = new Reverb(8);
        reverb.SetDecay(0.5f);
        reverb.SetMixLevel(1f);
        reverb.effectEnabled = true;
        float[] output = Run(reverb, Impulse(44100 * 3));
        // With mix 1 nothing dry is heard at the first sample.
        Assert.Equal(0f, output[0]);
        float early = 0f;
        float late = 0f;
        for (int i = 0; i < 44100; i++)
        {
            early += output[i] * output[i];
            late += output[i + 44100 * 2] * output[i + 44100 * 2];
        }
        Assert.True(early > 0.01f);
        // The third second holds under a thousandth of the first second's energy.
        Assert.True(late < early * 0.001f);

        Reverb dry = new Reverb(8);
        dry.SetMixLevel(0f);
        dry.effectEnabled = true;
        // Mix 0 leaves the input unchanged.
        Assert.Equal(Impulse(5000), Run(dry, Impulse(5000)));
    }
}
