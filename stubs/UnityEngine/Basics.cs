// Stand-in for the Unity engine (UnityEngine.dll), not Unity's code: the values, time, input,
// logging, storage and attributes the scripts use.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public float magnitude
		{
			get { return (float)Math.Sqrt(this.x * this.x + this.y * this.y); }
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Vector4
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Vector4(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
	}

	/// <summary>
	/// Holds a rotation as its Euler angles, which is all the scripts read or set.
	/// </summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles { get; set; }

		public static Quaternion Euler(float x, float y, float z)
		{
			Quaternion rotation = new Quaternion();
			rotation.eulerAngles = new Vector3(x, y, z);
			return rotation;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static float Log10(float f)
		{
			return (float)Math.Log10(f);
		}

		public static float Sqrt(float f)
		{
			return (float)Math.Sqrt(f);
		}

		public static float Sign(float f)
		{
			return f >= 0f ? 1f : -1f;
		}

		public static int CeilToInt(float f)
		{
			return (int)Math.Ceiling(f);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }

		public static float deltaTime
		{
			get { return 1f / 60f; }
		}
	}

	public enum KeyCode
	{
		P
	}

	/// <summary>
	/// There is no keyboard: no key is ever down.
	/// </summary>
	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return false;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public enum RuntimePlatform
	{
		OSXPlayer,
		WindowsPlayer,
		LinuxPlayer,
		IPhonePlayer,
		Android
	}

	public static class Application
	{
		/// <summary>
		/// The setting UNITY_PERSISTENT_DATA_PATH, else a folder of the user's local data. It exists
		/// once asked for.
		/// </summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
				{
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LoopStation");
				}
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static RuntimePlatform platform
		{
			get
			{
				if (OperatingSystem.IsWindows())
				{
					return RuntimePlatform.WindowsPlayer;
				}
				return OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
			}
		}
	}

	/// <summary>
	/// Strings kept in the file PlayerPrefs.txt in persistentDataPath, one "key=value" a line.
	/// </summary>
	public static class PlayerPrefs
	{
		private static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
		}

		private static Dictionary<string, string> Read()
		{
			Dictionary<string, string> prefs = new Dictionary<string, string>();
			if (File.Exists(FilePath))
			{
				foreach (string line in File.ReadAllLines(FilePath))
				{
					int equals = line.IndexOf('=');
					prefs[line.Substring(0, equals)] = line.Substring(equals + 1);
				}
			}
			return prefs;
		}

		public static string GetString(string key)
		{
			string value;
			return Read().TryGetValue(key, out value) ? value : string.Empty;
		}

		public static void SetString(string key, string value)
		{
			Dictionary<string, string> prefs = Read();
			prefs[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pref in prefs)
			{
				lines.Add(pref.Key + "=" + pref.Value);
			}
			File.WriteAllLines(FilePath, lines);
		}
	}

	/// <summary>
	/// Off a phone there is no speaker to switch to.
	/// </summary>
	public static class iPhoneSpeaker
	{
		public static void ForceToSpeaker()
		{
		}
	}

	/// <summary>
	/// The garbage collector frees what is no longer used; there is nothing more to unload.
	/// </summary>
	public static class Resources
	{
		public static void UnloadUnusedAssets()
		{
		}
	}

	public class Sprite : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	/// <summary>
	/// Keeps the points set, as the line that would be drawn.
	/// </summary>
	public class LineRenderer : Component
	{
		public int sortingOrder;
		public Vector3[] positions = new Vector3[0];

		public void SetVertexCount(int count)
		{
			this.positions = new Vector3[count];
		}

		public void SetPosition(int index, Vector3 position)
		{
			this.positions[index] = position;
		}
	}

	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max)
		{
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public class ExecuteInEditMode : Attribute
	{
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type)
		{
		}
	}
}
