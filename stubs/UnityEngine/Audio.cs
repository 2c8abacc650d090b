// Stand-in for the Unity engine (UnityEngine.dll), not Unity's code: clips, sources, the mixer
// with its filter chain, a microphone read from a WAV file, and file loading. There is no sound
// device: the mix goes nowhere but the scripts' filters. NAudio.Core decodes WAV, NLayer MP3.
using System;
using System.Collections.Generic;
using System.IO;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using NLayer;

namespace UnityEngine
{
	public enum AudioSpeakerMode
	{
		Mono,
		Stereo
	}

	public enum AudioType
	{
		MPEG,
		WAV
	}

	public sealed class AudioClip : Object
	{
		private float[] data;

		public int samples { get; private set; }

		public int channels { get; private set; }

		public int frequency { get; private set; }

		public float length
		{
			get { return (float)this.samples / this.frequency; }
		}

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
		{
			AudioClip clip = new AudioClip();
			clip.name = name;
			clip.samples = lengthSamples;
			clip.channels = channels;
			clip.frequency = frequency;
			clip.data = new float[lengthSamples * channels];
			return clip;
		}

		/// <summary>
		/// Reads interleaved samples from offsetSamples on; a read past the end wraps to the start.
		/// </summary>
		public bool GetData(float[] data, int offsetSamples)
		{
			for (int i = 0; i < data.Length; i++)
			{
				data[i] = this.data[(offsetSamples * this.channels + i) % this.data.Length];
			}
			return true;
		}

		public bool SetData(float[] data, int offsetSamples)
		{
			for (int i = 0; i < data.Length; i++)
			{
				this.data[(offsetSamples * this.channels + i) % this.data.Length] = data[i];
			}
			return true;
		}

		internal float Sample(int sample, int channel)
		{
			return this.data[sample * this.channels + Math.Min(channel, this.channels - 1)];
		}

		internal static AudioClip FromSamples(string name, Func<float[], int> read, int channels, int frequency)
		{
			List<float> samples = new List<float>();
			float[] buffer = new float[4096];
			int count;
			while ((count = read(buffer)) > 0)
			{
				samples.AddRange(new ArraySegment<float>(buffer, 0, count));
			}
			AudioClip clip = Create(name, samples.Count / channels, channels, frequency, false, false);
			clip.SetData(samples.ToArray(), 0);
			return clip;
		}

		internal static AudioClip FromSamples(string name, ISampleProvider provider)
		{
			return FromSamples(name, b => provider.Read(b), provider.WaveFormat.Channels, provider.WaveFormat.SampleRate);
		}
	}

	/// <summary>
	/// Plays its clip from time, at its pitch, volume and pan (-1 left to 1 right), as the mixer asks.
	/// </summary>
	public class AudioSource : Behaviour
	{
		private double position;

		public AudioClip clip;
		public float volume = 1f;
		public float pan;
		public float pitch = 1f;

		public bool isPlaying { get; private set; }

		public float time
		{
			get { return this.clip == null ? 0f : (float)(this.position / this.clip.frequency); }
			set { this.position = this.clip == null ? 0.0 : (double)value * this.clip.frequency; }
		}

		public void Play()
		{
			this.isPlaying = this.clip != null;
		}

		public void Stop()
		{
			this.isPlaying = false;
			this.position = 0.0;
		}

		/// <summary>
		/// Fills a stereo buffer from the clip and moves on; at the clip's end it stops.
		/// </summary>
		internal void Read(float[] data)
		{
			double step = this.pitch * this.clip.frequency / AudioSettings.outputSampleRate;
			float left = this.volume * Math.Min(1f, 1f - this.pan);
			float right = this.volume * Math.Min(1f, 1f + this.pan);
			for (int i = 0; i < data.Length; i += 2)
			{
				int sample = (int)this.position;
				if (sample >= this.clip.samples)
				{
					this.Stop();
					return;
				}
				data[i] = this.clip.Sample(sample, 0) * left;
				data[i + 1] = this.clip.Sample(sample, 1) * right;
				this.position += step;
			}
		}
	}

	/// <summary>
	/// Marks the object whose scripts hear the whole mix.
	/// </summary>
	public class AudioListener : Behaviour
	{
	}

	public static class AudioSettings
	{
		private static double pending;

		public static int outputSampleRate { get; set; } = 44100;

		public static AudioSpeakerMode speakerMode { get; set; }

		public static void GetDSPBufferSize(out int bufferLength, out int numBuffers)
		{
			bufferLength = 1024;
			numBuffers = 4;
		}

		internal static void Reset()
		{
			outputSampleRate = 44100;
			speakerMode = AudioSpeakerMode.Stereo;
			pending = 0.0;
		}

		/// <summary>
		/// Mixes the time passed in buffers of 1024 stereo frames: each playing source through the
		/// OnAudioFilterRead of its object's scripts, then the sum through the listener's.
		/// </summary>
		internal static void Mix(float seconds)
		{
			Microphone.Advance(seconds);
			int length;
			int count;
			GetDSPBufferSize(out length, out count);
			for (pending += seconds * outputSampleRate; pending >= length; pending -= length)
			{
				float[] mix = new float[length * 2];
				GameObject listener = null;
				foreach (GameObject gameObject in Engine.objects.ToArray())
				{
					if (!gameObject.activeInHierarchy)
					{
						continue;
					}
					AudioListener ear = gameObject.GetComponent<AudioListener>();
					if (ear != null && ear.enabled)
					{
						listener = gameObject;
					}
					AudioSource source = gameObject.audio;
					if (source != null && source.enabled && source.isPlaying)
					{
						float[] data = new float[length * 2];
						source.Read(data);
						Engine.SendToScripts(gameObject, "OnAudioFilterRead", data, 2);
						for (int i = 0; i < mix.Length; i++)
						{
							mix[i] += data[i];
						}
					}
				}
				if (listener != null)
				{
					Engine.SendToScripts(listener, "OnAudioFilterRead", mix, 2);
				}
			}
		}
	}

	/// <summary>
	/// A stand-in device: the setting UNITY_MICROPHONE names a WAV file, whose sound, mixed to mono,
	/// fills the recording clip as time passes, then silence. Without the setting there is no device.
	/// </summary>
	public static class Microphone
	{
		private static AudioClip recording;
		private static float[] input;
		private static bool looping;
		private static int read;
		private static int position;
		private static double pending;

		public static string[] devices
		{
			get
			{
				string file = Environment.GetEnvironmentVariable("UNITY_MICROPHONE");
				return string.IsNullOrEmpty(file) ? new string[0] : new string[] { file };
			}
		}

		public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
		{
			AudioClip sound;
			using (WaveFileReader reader = new WaveFileReader(deviceName ?? devices[0]))
			{
				ISampleProvider file = reader.ToSampleProvider();
				if (file.WaveFormat.SampleRate != frequency)
				{
					file = new WdlResamplingSampleProvider(file, frequency);
				}
				sound = AudioClip.FromSamples("Microphone", file);
			}
			input = new float[sound.samples];
			for (int i = 0; i < input.Length; i++)
			{
				for (int channel = 0; channel < sound.channels; channel++)
				{
					input[i] += sound.Sample(i, channel) / sound.channels;
				}
			}
			recording = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false, false);
			looping = loop;
			read = 0;
			position = 0;
			pending = 0.0;
			return recording;
		}

		/// <summary>
		/// The write position in the recording clip.
		/// </summary>
		public static int GetPosition(string deviceName)
		{
			return position;
		}

		public static void End(string deviceName)
		{
			recording = null;
		}

		internal static void Advance(float seconds)
		{
			if (recording == null)
			{
				return;
			}
			pending += seconds * recording.frequency;
			for (; pending >= 1.0; pending -= 1.0)
			{
				recording.SetData(new float[] { read < input.Length ? input[read++] : 0f }, position);
				position++;
				if (position == recording.samples)
				{
					position = 0;
					if (!looping)
					{
						End(null);
						return;
					}
				}
			}
		}
	}

	/// <summary>
	/// Reads a file URL at once: progress is 1 once read; a malformed URL or a missing file sets error.
	/// </summary>
	public sealed class WWW
	{
		private readonly byte[] bytes;

		public WWW(string url)
		{
			Uri uri;
			if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || !uri.IsFile)
			{
				this.error = "Malformed URL: " + url;
			}
			else if (!File.Exists(uri.LocalPath))
			{
				this.error = "Couldn't open file " + uri.LocalPath;
			}
			else
			{
				this.bytes = File.ReadAllBytes(uri.LocalPath);
				this.progress = 1f;
			}
		}

		public string error { get; private set; }

		public float progress { get; private set; }

		public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType)
		{
			MemoryStream data = new MemoryStream(this.bytes);
			if (audioType == AudioType.WAV)
			{
				return AudioClip.FromSamples(string.Empty, new WaveFileReader(data).ToSampleProvider());
			}
			MpegFile mp3 = new MpegFile(data);
			return AudioClip.FromSamples(string.Empty, b => mp3.ReadSamples(b), mp3.Channels, mp3.SampleRate);
		}
	}
}
