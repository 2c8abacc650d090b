using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job, each from the touches and waits a person gives.
/// </summary>
public class JobTests
{
    /// <summary>
    /// The take lives on the record button's AudioSource.
    /// </summary>
    private static AudioSource Track1
    {
        get { return Stage.Find("Track1/Button3(Rec)").audio; }
    }

    [Fact]
    public void RecordingATakePutsItOnTheTrackAndWritesTempWav()
    {
        float[] tone = Stage.Tone(44100, 0.5f);
        Stage.Start(tone);
        Stage.Do("press Track1/Button3(Rec)", "release Track1/Button3(Rec)");
        // While Track1 records, the other track's record button cannot be touched.
        Assert.False(Stage.Find("Track2/Button3(Rec)").collider.enabled);
        Stage.Do("wait 1.5", "press Track1/Button3(Rec)", "release Track1/Button3(Rec)");
        Assert.True(Stage.Find("Track2/Button3(Rec)").collider.enabled);

        AudioClip take = Track1.clip;
        // The take keeps at most one second of samples after trimming.
        Assert.InRange(take.samples, 44000, 44100);
        float[] samples = new float[take.samples];
        take.GetData(samples, 0);
        // The take starts from zero because of its fade-in.
        Assert.Equal(0f, samples[0]);
        Assert.Equal(tone[30000], samples[30000], 3);
        Assert.True(Stage.Find("Track1/WaveVisual").GetComponent<LineRenderer>().positions.Max(p => p.y) > 5f);
        // 44-byte header plus 176400 bytes a second (44100 × 2 channels × 2 bytes): one to two
        // seconds.
        Assert.InRange(new FileInfo(Path.Combine(Stage.Folder, "temp.wav")).Length, 44 + 176400, 44 + 176400 * 2);
    }

    [Fact]
    public void ATrackPlaysLoopsPausesAndStopsAlsoAllAtOnce()
    {
        Stage.Start(Stage.Tone(22050, 0.5f));
        Stage.RecordTake(1f);
        Stage.Do("press Track1/Button1(Play)", "wait 0.2");
        Assert.True(Track1.isPlaying);
        Assert.True(Stage.Find("Track1/ProgressLine").GetComponent<TweenPosition>().enabled);
        Stage.Do("wait 0.5");
        Assert.True(Track1.isPlaying);
        // 0.7 s into a 0.5 s take that loops is 0.2 s.
        Assert.InRange(Track1.time, 0.1f, 0.3f);

        Stage.Do("press Track1/Button1(Play)");
        Assert.False(Track1.isPlaying);
        // Pressing Play again pauses and keeps the position. Stop then clears it.
        Assert.True(Stage.Find("Track1/Button1(Play)").GetComponent<PlayButton>().SavedTimeClip > 0.1f);
        Stage.Do("press Track1/Button2(Stop)");
        Assert.Equal(0f, Stage.Find("Track1/Button1(Play)").GetComponent<PlayButton>().SavedTimeClip);
        // Stop puts the line back at -200, the left edge of a 400-wide track.
        Assert.Equal(-200f, Stage.Find("Track1/ProgressLine").transform.localPosition.x);

        Stage.Do("press PlayAllButton", "release PlayAllButton", "wait 0.1");
        Assert.True(Track1.isPlaying);
        Stage.Do("press StopAllButton", "release StopAllButton", "wait 0.1");
        Assert.False(Track1.isPlaying);
    }

    /// <summary>
    /// The loudest of the last output buffer 0.9 s into the take: the tone ends at 0.6 s.
    /// </summary>
    private static float Tail()
    {
        Stage.Do("press Track1/Button1(Play)", "wait 0.9");
        float loudest = Stage.Find("Camera").GetComponent<Main>().outData.Max(s => Math.Abs(s));
        Stage.Do("press Track1/Button2(Stop)");
        return loudest;
    }

    [Fact]
    public void TheKnobsSetVolumePanDelayAndReverb()
    {
        // 26460 samples is 0.6 s of tone. A faint 0.001 level replaces silence after it, so the
        // end is not trimmed away before the 0.9 s read.
        float[] take = Stage.Tone(26460, 0.5f).Concat(Enumerable.Repeat(0.001f, 26460)).ToArray();
        Stage.Start(take);
        Stage.RecordTake(1.5f);
        Stage.Do("drag Track1/Slider1/Krut1/Texture 0 -40", "drag GlobVolSlider/Krut1/Texture 0 -100", "drag Track1/Slider3/Krut1/Texture 0 40", "wait 0.1");
        // Track volume 0.8 times global volume 0.5.
        Assert.Equal(0.8f * 0.5f, Track1.volume, 3);
        Assert.Equal(0.4f, Track1.pan, 3);
        // For a knob value of 0.8: 0.1 + 0.8 × 0.8 = 0.74.
        Assert.Equal(0.1f + 0.8f * 0.8f, Stage.Find("Track1/Slider1").GetComponent<UISprite>().fillAmount, 3);

        float dry = Tail();
        Assert.True(dry < 0.01f);
        Stage.Do("drag Track1/Slider4/Krut1/Texture 0 100");
        // With the delay turned up, the tone still sounds 0.3 s after it ends.
        Assert.True(Tail() > 0.03f);
        Stage.Do("drag Track1/Slider4/Krut1/Texture 0 -100", "drag Track1/Slider5/Krut1/Texture 0 200");
        Assert.True(Tail() > 0.01f);
    }

    [Fact]
    public void TheRecordButtonWritesTheOutputWithItsEchoToTempWav()
    {
        Stage.Start();
        AudioClip shot = AudioClip.Create("Shot", 2205, 1, 44100, false, false);
        shot.SetData(Stage.Tone(2205, 0.5f), 0);
        Stage.Find("OneShot").audio.clip = shot;
        string output = Stage.Output("press RecordButton", "press OneShot", "wait 1.2", "press RecordButton");
        Assert.DoesNotContain("Exception", output);

        byte[] file = File.ReadAllBytes(Path.Combine(Stage.Folder, "temp.wav"));
        Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(file, 0, 4));
        Assert.Equal(file.Length - 8, BitConverter.ToInt32(file, 4));
        Assert.Equal("WAVEfmt ", System.Text.Encoding.ASCII.GetString(file, 8, 8));
        // fmt size 16, PCM 1, 2 channels, 44100 Hz, byte rate 176400 = 44100 × 4, block align 4,
        // 16 bits.
        Assert.Equal(new int[] { 16, 1, 2, 44100, 176400, 4, 16 }, new int[] { BitConverter.ToInt32(file, 16), BitConverter.ToInt16(file, 20), BitConverter.ToInt16(file, 22), BitConverter.ToInt32(file, 24), BitConverter.ToInt32(file, 28), BitConverter.ToInt16(file, 32), BitConverter.ToInt16(file, 34) });
        Assert.Equal("data", System.Text.Encoding.ASCII.GetString(file, 36, 4));
        Assert.Equal(file.Length - 44, BitConverter.ToInt32(file, 40));
        Assert.InRange(file.Length, 44 + 176400, 44 + 176400 * 1.3);

        // Frame f starts at byte 44 + 4f, and its first two bytes hold the left sample.
        Func<double, double, int> loudest = (from, to) => Enumerable.Range((int)(from * 44100), (int)((to - from) * 44100)).Max(f => Math.Abs((int)BitConverter.ToInt16(file, 44 + f * 4)));
        Assert.True(loudest(0, 0.1) > 5000);
        // Silence between the shot and its echo.
        Assert.True(loudest(0.2, 0.6) == 0);
        Assert.True(loudest(0.6, 0.8) > 2000);
    }

    [Fact]
    public void APadTakesASoundFromTheBrowserAndPlaysIt()
    {
        Stage.Start();
        string music = Path.Combine(Stage.Folder, "music");
        Directory.CreateDirectory(music);
        Stage.WriteWav(Path.Combine(music, "tone.wav"), Stage.Tone(22050, 0.5f));
        // A silent MPEG-1 layer III frame at 128 kbit/s and 44100 Hz, 1152 samples, twenty times.
        byte[] frame = new byte[417];
        new byte[] { 0xFF, 0xFB, 0x90, 0xC0 }.CopyTo(frame, 0);
        File.WriteAllBytes(Path.Combine(music, "quiet.mp3"), Enumerable.Repeat(frame, 20).SelectMany(b => b).ToArray());
        PlayerPrefs.SetString("LAFS_path", Stage.Folder + "/");

        Stage.Do("press Pad", "press music", "press LAFS_Up", "press music", "press tone.wav", "wait 0.1");
        // Choosing a file closes the browser panel.
        Assert.Null(Stage.Find("LAFS_Panel"));
        Assert.Equal(22050, Stage.Find("Pad").audio.clip.samples);
        Stage.Do("press Pad", "release Pad", "wait 0.1");
        Assert.True(Stage.Find("Pad").audio.isPlaying);
        Stage.Do("press Pad", "release Pad");
        Assert.False(Stage.Find("Pad").audio.isPlaying);
        // A press held 2.1 s opens the browser again at the last folder.
        Stage.Do("press Pad", "wait 2.1");
        Assert.Equal(music + "/", Stage.Find("LAFS_label_way").GetComponent<UILabel>().text);
        Stage.Do("press LAFS_Back", "press LoadButton", "press quiet.mp3", "wait 0.1", "press PlayPad");
        // 20 frames × 1152 samples = 23040.
        Assert.Equal(20 * 1152, Stage.Find("PlayPad").audio.clip.samples);
        Assert.True(Stage.Find("PlayPad").audio.isPlaying);
    }

    [Fact]
    public void TheFXPadPlaysTheClipTheArrowsChoose()
    {
        Stage.Start();
        Stage.Do("press FXRight", "press FXButton", "drag SpriteFX 0 -100", "wait 0.1");
        Assert.Equal("2", Stage.Find("FX_Number").GetComponent<UILabel>().text);
        Assert.Equal("FX2", Stage.Find("FXButton").audio.clip.name);
        Assert.True(Stage.Find("FXButton").audio.isPlaying);
        // Dragging the fader 100 down leaves the volume at 0.5.
        Assert.Equal(0.5f, Stage.Find("FXButton").audio.volume, 3);
    }

    [Fact]
    public void TheOneShotPadPlaysAtThePitchOfItsSlider()
    {
        Stage.Start();
        Stage.Do("drag PitchSlider 60 0", "press OneShot");
        Assert.Equal(1.3f, Stage.Find("OneShot").audio.pitch, 3);
        Assert.True(Stage.Find("OneShot").audio.isPlaying);
    }

    [Fact]
    public void ButtonsShowTheirStateInSpritesAndColours()
    {
        Stage.Start();
        Stage.Do("press ColorButton");
        Assert.Equal(0f, Stage.Find("ColorButton").GetComponent<UISprite>().color.g);
        Stage.Do("release ColorButton");
        Assert.Equal(1f, Stage.Find("ColorButton").GetComponent<UISprite>().color.g);

        Stage.Do("press LinkedButton", "release LinkedButton");
        Assert.Equal("linked_on", Stage.Find("LinkedSprite").GetComponent<UISprite>().spriteName);
        Stage.Do("press LinkedButton", "release LinkedButton");
        Assert.Equal("linked_off", Stage.Find("LinkedSprite").GetComponent<UISprite>().spriteName);

        Stage.Do("press TestButton");
        Assert.Equal("test_on", Stage.Find("TestSprite").GetComponent<UISprite>().spriteName);
        Assert.True(Stage.Find("TestSprite").audio.isPlaying);
        Stage.Do("release TestButton");
        Assert.Equal("test_off", Stage.Find("TestSprite").GetComponent<UISprite>().spriteName);
    }

    [Fact]
    public void TheScopeDrawsTheOutputAndTheWaveformHidesWhenScrolledAway()
    {
        Stage.Start(Stage.Tone(22050, 0.5f));
        Stage.RecordTake(1f);
        Stage.Do("press Track1/Button1(Play)", "wait 0.3");
        LineRenderer scope = Stage.Find("Scope").GetComponent<LineRenderer>();
        // The scope draws 1024 points.
        Assert.Equal(1024, scope.positions.Length);
        Assert.True(scope.positions.Max(p => p.y) > 5f);

        Stage.Do("drag \"Scroll View\" 0 400");
        // Scrolled 400 away, the waveform is inactive, so Find returns null.
        Assert.Null(Stage.Find("Track1/WaveVisual"));
        Stage.Do("drag \"Scroll View\" 0 -400");
        Assert.NotNull(Stage.Find("Track1/WaveVisual"));
    }

    [Fact]
    public void StartUpTurnsObjectsOnAndThingsMove()
    {
        Stage.Start();
        for (int i = 1; i <= 18; i++)
        {
            Assert.NotNull(Stage.Find("Hidden" + i));
        }
        Assert.EndsWith("/temp.wav", Stage.Find("Pathlabel").GetComponent<UILabel>().text);
        Assert.Equal(-1000f, Stage.Find("Scroll View").transform.localPosition.x);
        Stage.Do("send Spinner StartRotation", "wait 1", "send Spinner StopRotation");
        float turned = Stage.Find("Spinner").transform.localRotation.eulerAngles.z;
        Stage.Do("wait 1");
        // One second at RotationSpeed 5 turns between 245 and 260 degrees, and the angle holds
        // after StopRotation.
        Assert.InRange(turned, 245f, 260f);
        Assert.Equal(turned, Stage.Find("Spinner").transform.localRotation.eulerAngles.z);
        Assert.True(Stage.Find("Knob").transform.localRotation.eulerAngles.z < -100f);
    }
}
