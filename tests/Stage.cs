using System;
using System.IO;
using NAudio.Wave;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The example's scene in a fresh data folder, driven by the example's own commands.
/// </summary>
public static class Stage
{
    public static string Folder;

    /// <summary>
    /// With samples, the microphone is a 44100 Hz WAV file of them; without, there is none.
    /// </summary>
    public static void Start(float[] microphone = null)
    {
        Folder = Directory.CreateTempSubdirectory("loopstation").FullName;
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Folder);
        string file = microphone == null ? null : Path.Combine(Folder, "mic.wav");
        if (file != null)
        {
            WriteWav(file, microphone);
        }
        Environment.SetEnvironmentVariable("UNITY_MICROPHONE", file);
        Scene.Build();
        Engine.Step();
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Command(command);
        }
    }

    public static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    /// <summary>
    /// What the commands print, errors included.
    /// </summary>
    public static string Output(params string[] commands)
    {
        TextWriter console = Console.Out;
        TextWriter error = Console.Error;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Console.SetError(output);
        try
        {
            Do(commands);
        }
        finally
        {
            Console.SetOut(console);
            Console.SetError(error);
        }
        return output.ToString();
    }

    public static void WriteWav(string path, float[] samples)
    {
        using (WaveFileWriter writer = new WaveFileWriter(path, new WaveFormat(44100, 16, 1)))
        {
            writer.WriteSamples(samples, 0, samples.Length);
        }
    }

    public static float[] Tone(int count, float amplitude)
    {
        float[] samples = new float[count];
        for (int i = 0; i < count; i++)
        {
            samples[i] = amplitude * (float)Math.Sin(2 * Math.PI * 440 * (i + 1) / 44100);
        }
        return samples;
    }

    /// <summary>
    /// Records a take of the microphone on Track1, as a person does: press, release, wait, press.
    /// Returns what it printed.
    /// </summary>
    public static string RecordTake(float seconds)
    {
        return Output("press Track1/Button3(Rec)", "release Track1/Button3(Rec)", "wait " + seconds, "press Track1/Button3(Rec)", "release Track1/Button3(Rec)");
    }
}
