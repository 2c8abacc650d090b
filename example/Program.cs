// Unity's part: loads the scene, runs the frames and passes the typed touches on as NGUI does.
// One command a line, until the input ends or "quit"; a name with spaces goes in quotes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scene.Build();
		Engine.Step();
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			Command(line);
		}
	}

	/// <summary>
	/// Carries out one command; a touch or message is followed by one frame.
	/// </summary>
	public static void Command(string line)
	{
		List<string> words = new List<string>();
		// A quoted run or a run of non-spaces makes one word, and Trim then drops the quotes, so
		// `send "Track 1" Foo` gives the words send, Track 1 and Foo; an unclosed quote falls to
		// the second pattern and is simply stripped.
		foreach (Match match in Regex.Matches(line, "\"[^\"]*\"|\\S+"))
		{
			words.Add(match.Value.Trim('"'));
		}
		// A blank line does nothing and runs no frame.
		if (words.Count == 0)
		{
			return;
		}
		string verb = words[0];
		// The number is read with the invariant culture, so "0.5" means half a second in any
		// locale; text that isn't a number throws and is not caught here or in Main.
		if (verb == "wait" && words.Count == 2)
		{
			Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			return;
		}
		// Any words after pause or resume are ignored.
		if (verb == "pause" || verb == "resume")
		{
			Engine.Pause(verb == "pause");
			Engine.Step();
			return;
		}
		if (verb == "show" && words.Count == 1)
		{
			foreach (UnityEngine.Object found in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)))
			{
				if (((GameObject)found).transform.parent == null)
				{
					Show((GameObject)found, 0);
				}
			}
			return;
		}
		// One-word lines that reach here are reported as unknown commands; a named object that
		// Find returns as null is reported by that name.
		GameObject target = words.Count > 1 ? GameObject.Find(words[1]) : null;
		if (target == null)
		{
			Console.WriteLine(words.Count > 1 ? "no active object " + words[1] : "unknown command: " + line);
			return;
		}
		// Stays true for send, which does not go through Notify and so needs no collider.
		bool sent = true;
		if (verb == "show")
		{
			Show(target, 0);
			return;
		}
		else if (verb == "press" || verb == "release")
		{
			sent = UICamera.Notify(target, "OnPress", verb == "press");
		}
		else if (verb == "drag" && words.Count == 4)
		{
			// A drag needs exactly two numbers, x then y; any other count falls through to
			// "unknown command".
			sent = UICamera.Notify(target, "OnDrag", new Vector2(float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture)));
		}
		else if (verb == "dragout")
		{
			sent = UICamera.Notify(target, "OnDragOut", null);
		}
		else if (verb == "send" && words.Count >= 3)
		{
			// The optional fourth word names an object passed as the message's argument; without
			// it the argument is null.
			GameObject argument = words.Count > 3 ? GameObject.Find(words[3]) : null;
			if (words.Count > 3 && argument == null)
			{
				Console.WriteLine("no active object " + words[3]);
				return;
			}
			target.SendMessage(words[2], argument);
		}
		else
		{
			Console.WriteLine("unknown command: " + line);
			return;
		}
		// When Notify refused the touch, no frame runs.
		if (!sent)
		{
			Console.WriteLine("no enabled collider on " + words[1]);
			return;
		}
		Engine.Step();
	}

	/// <summary>
	/// The object and the active objects under it, a line each, with what can be seen or heard of it.
	/// </summary>
	private static void Show(GameObject gameObject, int depth)
	{
		// Two spaces of indent per level: depth 2 starts with four spaces.
		StringBuilder line = new StringBuilder(new string(' ', depth * 2) + gameObject.name);
		Add(line, "active", gameObject.activeInHierarchy);
		// The angle is shown only when the local z rotation is not zero.
		if (gameObject.transform.localRotation.eulerAngles.z != 0f)
		{
			Add(line, "angle", gameObject.transform.localRotation.eulerAngles.z);
		}
		UISprite sprite = gameObject.GetComponent<UISprite>();
		if (sprite != null && sprite.spriteName != null)
		{
			Add(line, "sprite", sprite.spriteName);
		}
		if (sprite != null && sprite.type == UISprite.Type.Filled)
		{
			Add(line, "fill", sprite.fillAmount);
		}
		UIWidget widget = gameObject.GetComponent<UIWidget>();
		if (widget != null)
		{
			Add(line, "color", string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", widget.color.r, widget.color.g, widget.color.b));
			Add(line, "alpha", widget.alpha);
		}
		UILabel label = gameObject.GetComponent<UILabel>();
		if (label != null)
		{
			Add(line, "text", "\"" + label.text + "\"");
		}
		UIFader fader = gameObject.GetComponent<UIFader>();
		if (fader != null)
		{
			Add(line, "fader", fader.value);
		}
		UISlider slider = gameObject.GetComponent<UISlider>();
		if (slider != null)
		{
			Add(line, "slider", slider.value);
		}
		TweenPosition tween = gameObject.GetComponent<TweenPosition>();
		if (tween != null)
		{
			Add(line, "tween", tween.enabled ? "on" : "off");
			Add(line, "x", gameObject.transform.localPosition.x);
		}
		LineRenderer lineRenderer = gameObject.GetComponent<LineRenderer>();
		if (lineRenderer != null)
		{
			// The highest point starts at zero, so a line whose points all lie below zero reports
			// high=0.
			float high = 0f;
			foreach (Vector3 point in lineRenderer.positions)
			{
				high = Math.Max(high, point.y);
			}
			Add(line, "points", lineRenderer.positions.Length);
			Add(line, "high", high);
		}
		AudioSource source = gameObject.audio;
		if (source != null)
		{
			Add(line, "clip", source.clip == null ? "none" : source.clip.name);
			// A source without a clip shows clip=none and length=0.
			Add(line, "length", source.clip == null ? 0f : source.clip.length);
			Add(line, "playing", source.isPlaying);
			Add(line, "time", source.time);
			Add(line, "volume", source.volume);
			Add(line, "pan", source.pan);
			Add(line, "pitch", source.pitch);
		}
		Console.WriteLine(line);
		// The object passed in is printed whether or not it is active; only its children are
		// filtered, and an inactive child hides its whole subtree.
		for (int i = 0; i < gameObject.transform.childCount; i++)
		{
			GameObject child = gameObject.transform.GetChild(i).gameObject;
			if (child.activeInHierarchy)
			{
				Show(child, depth + 1);
			}
		}
	}

	private static void Add(StringBuilder line, string key, object value)
	{
		// Floats get at most three decimals in the invariant culture: 0.5f prints 0.5, 1f prints 1
		// and 0.12345f prints 0.123; other values go through Append(object).
		line.Append(' ').Append(key).Append('=').Append(value is float ? ((float)value).ToString("0.###", CultureInfo.InvariantCulture) : value);
	}
}
