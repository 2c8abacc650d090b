/*
 * The tests drive the example scene through Stage and check what it leaves behind: scene objects,
 * sprite names, label text and recorded clips. Each test first calls Stage.Start, which builds a
 * fresh scene in a new data folder, with either no microphone or a WAV file of given samples as
 * the microphone. It then issues press, release, wait and send commands. Because Stage keeps its
 * folder in a shared static field, the assembly turns off parallel test runs.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and error paths the jobs rest on.
/// </summary>
public class RuleTests
{
    [Fact]
    public void WithoutAMicrophoneNothingIsRecorded()
    {
        // Start without samples sets no microphone file, so any take has no source.
        Stage.Start();
        string output = Stage.RecordTake(1f);
        // RecordTake captures both console streams, so the error message is found here even if it
        // is written to standard error.
        Assert.Contains("Microphone not Connected", output);
        Assert.Null(Stage.Find("Track1/Button3(Rec)").audio.clip);
        Assert.False(Stage.Find("Recorder").GetComponent<LAFM_MainScr>().isRecording_sv);
        // With no take, Play is expected to stay unclickable through its disabled collider.
        Assert.False(Stage.Find("Track1/Button1(Play)").collider.enabled);
    }

    [Fact]
    public void ATakeIsTrimmedOfSilenceAtBothEndsAndFaded()
    {
        // The input is 200 silent samples, 30000 at 0.5, an inner gap of 300 zeros and 20000 at
        // 0.5, which is 50500 samples. After the file ends, the 1.5 s take (66150 samples) gets no
        // more sound.
        float[] sound = new float[200].Concat(Enumerable.Repeat(0.5f, 30000)).Concat(new float[300]).Concat(Enumerable.Repeat(0.5f, 20000)).ToArray();
        Stage.Start(sound);
        Stage.RecordTake(1.5f);
        AudioClip take = Stage.Find("Track1/Button3(Rec)").audio.clip;
        float[] samples = new float[take.samples];
        take.GetData(samples, 0);
        // Dropping the 200 leading zeros and the silence after the file ends leaves 30000 + 300 +
        // 20000 = 50300 samples.
        Assert.Equal(50300, samples.Length);
        Assert.Equal(0f, samples[2499]);
        Assert.Equal(0.25f, samples[10000], 3);
        Assert.Equal(0.5f, samples[20000], 3);
        // Index 30100 falls in the inner gap (30000 to 30299), so silence between sounds is kept.
        Assert.Equal(0f, samples[30100]);
        Assert.Equal(0.5f, samples[40000], 3);
        Assert.Equal(0.25f, samples[50300 - 2500], 3);
    }

    [Fact]
    public void ATakeStopsItselfAfterSilenceOrAtItsLongestWithAllItsSound()
    {
        // The input is one second of tone (44100 samples) followed by three seconds of zeros
        // (132300). Because V_timeout is 0.5 s, recording must stop by itself within the 4 s wait.
        Stage.Start(Stage.Tone(44100, 0.5f).Concat(new float[132300]).ToArray());
        LAFM_MainScr recorder = Stage.Find("Recorder").GetComponent<LAFM_MainScr>();
        recorder.V_timeout = 0.5f;
        Stage.Do("press Track1/Button3(Rec)", "release Track1/Button3(Rec)", "wait 4");
        Assert.False(recorder.isRecording_sv);
        // Only about the tone's second survives, since the trailing silence is trimmed.
        Assert.InRange(Stage.Find("Track1/Button3(Rec)").audio.clip.samples, 44000, 44100);

        // The tone lasts two seconds, but V_time_max caps the take at 1.5 s, about 66150 samples.
        float[] tone = Stage.Tone(88200, 0.5f);
        Stage.Start(tone);
        Stage.Find("Recorder").GetComponent<LAFM_MainScr>().V_time_max = 1.5f;
        Stage.Do("press Track1/Button3(Rec)", "release Track1/Button3(Rec)", "wait 2");
        AudioClip take = Stage.Find("Track1/Button3(Rec)").audio.clip;
        float[] samples = new float[take.samples];
        take.GetData(samples, 0);
        Assert.InRange(samples.Length, 64000, 67000);
        // A mid-take sample must match the source, so the cap cuts the take without reshaping its
        // body.
        Assert.Equal(tone[30000], samples[30000], 3);
    }

    [Fact]
    public void TheBrowserListsFoldersFirstThenWavAndMp3ByTheirLastThreeLetters()
    {
        Stage.Start();
        Directory.CreateDirectory(Path.Combine(Stage.Folder, "sub"));
        // Only a.wav, b.mp3 and ewav are expected in the list. The match goes by the last three
        // letters, so ewav passes without a dot, while c.MP3 fails because of its case.
        foreach (string name in new string[] { "a.wav", "b.mp3", "c.MP3", "d.txt", "ewav" })
        {
            File.WriteAllBytes(Path.Combine(Stage.Folder, name), new byte[10]);
        }
        // The file is 2097153 bytes, one byte over 2 MiB, so it is listed but is expected to be
        // refused when pressed.
        File.WriteAllBytes(Path.Combine(Stage.Folder, "big.wav"), new byte[2097153]);
        PlayerPrefs.SetString("LAFS_path", Stage.Folder + "/");
        Stage.Do("press Pad", "wait 0.1");
        Transform list = Stage.Find("LAFS_slider_Anchor").transform;
        string[] names = Enumerable.Range(0, list.childCount).Select(i => list.GetChild(i).name).ToArray();
        Assert.Equal("sub", names[0]);
        Assert.Equal(new string[] { "a.wav", "b.mp3", "big.wav", "ewav", "sub" }, names.OrderBy(n => n, System.StringComparer.Ordinal));

        // A folder that does not exist must leave the current path and its five entries in place.
        Stage.Find("Browser").GetComponent<LAFS_MainScr>().LoadFileSystem(Path.Combine(Stage.Folder, "gone") + "/");
        Assert.Equal(Stage.Folder + "/", Stage.Find("LAFS_label_way").GetComponent<UILabel>().text);
        Assert.Equal(5, list.childCount);

        Stage.Do("press big.wav", "wait 0.1");
        Assert.Null(Stage.Find("Pad"));
        Assert.InRange(Stage.Find("LAFS_label_message").GetComponent<UILabel>().alpha, 0.8f, 1f);
        Stage.Do("wait 2");
        Assert.True(Stage.Find("LAFS_label_message").GetComponent<UILabel>().alpha <= 0f);

        Stage.Do("press LAFS_Up");
        // The parent path is shown with a trailing slash, like the stored path.
        Assert.Equal(Path.GetDirectoryName(Stage.Folder) + "/", Stage.Find("LAFS_label_way").GetComponent<UILabel>().text);
    }

    [Fact]
    public void ButtonsToggleLatchOrFollowThePressAndGroupsKeepOneOn()
    {
        Stage.Start();
        Stage.Do("press PlayAllButton", "release PlayAllButton");
        Assert.Equal("PlayAllButton_on", Stage.Find("PlayAllButton").GetComponent<UISprite>().spriteName);
        Assert.True(Stage.Find("PlayAllButton").GetComponent<StateOfTheElement>().ElementIsActive);
        Stage.Do("press PlayAllButton", "release PlayAllButton");
        Assert.Equal("PlayAllButton_off", Stage.Find("PlayAllButton").GetComponent<UISprite>().spriteName);
        Assert.False(Stage.Find("PlayAllButton").GetComponent<StateOfTheElement>().ElementIsActive);

        Stage.Do("press List1", "release List1");
        Assert.Equal("List1_on", Stage.Find("List1").GetComponent<UISprite>().spriteName);
        Stage.Do("press LinkedButton");
        Assert.Equal("LinkedButton_on", Stage.Find("LinkedButton").GetComponent<UISprite>().spriteName);
        Stage.Do("release LinkedButton");
        Assert.Equal("LinkedButton_off", Stage.Find("LinkedButton").GetComponent<UISprite>().spriteName);

        // The send command calls ChangeButton on a group, which must turn the named member on and
        // every other member off.
        Stage.Do("send List ChangeButton List3", "send Group ChangeButton Group2");
        Assert.Equal(new string[] { "List1_off", "List2_off", "List3_on", "List9_off", "Group1_off", "Group2_on", "Group4_off" }, new string[] { "List1", "List2", "List3", "List9", "Group1", "Group2", "Group4" }.Select(n => Stage.Find(n).GetComponent<UISprite>().spriteName));
    }

    [Fact]
    public void TheFXArrowsWrapBetweenOneAndFive()
    {
        Stage.Start();
        // Pressing left from the starting number wraps round to 5, and pressing right from 5 wraps
        // back to 1.
        Stage.Do("press FXLeft");
        Assert.Equal("5", Stage.Find("FX_Number").GetComponent<UILabel>().text);
        Stage.Do("press FXRight");
        Assert.Equal("1", Stage.Find("FX_Number").GetComponent<UILabel>().text);
        Assert.Equal("FX1", Stage.Find("FXButton").audio.clip.name);
    }
}
