// Stand-in for the Unity engine's static services: Time, Input, Random, Mathf, Screen and
// Application, with the enums they use. The start sets the keys and runs the frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }

		internal static void Advance(float dt)
		{
			deltaTime = dt * timeScale;
			time += deltaTime;
			realtimeSinceStartup += dt;
		}

		internal static void Reset()
		{
			timeScale = 1f;
			deltaTime = time = realtimeSinceStartup = 0f;
		}
	}

	public enum KeyCode
	{
		S,
		W,
	}

	/// <summary>Keys by name ("w", "up", "p"); the start holds and presses them.</summary>
	public static class Input
	{
		static readonly HashSet<string> sHeld = new HashSet<string>();
		static readonly HashSet<string> sDown = new HashSet<string>();

		public static bool GetKey(KeyCode key)
		{
			return GetKey(key.ToString().ToLowerInvariant());
		}

		public static bool GetKey(string name)
		{
			return sHeld.Contains(name) || sDown.Contains(name);
		}

		public static bool GetKeyDown(string name)
		{
			return sDown.Contains(name);
		}

		public static void Hold(string name, bool held)
		{
			if (held)
				sHeld.Add(name);
			else
				sHeld.Remove(name);
		}

		/// <summary>The key goes down in the next frame and up after it.</summary>
		public static void Press(string name)
		{
			sDown.Add(name);
		}

		internal static void EndFrame()
		{
			sDown.Clear();
		}

		internal static void Release()
		{
			sHeld.Clear();
			sDown.Clear();
		}
	}

	public static class Random
	{
		static System.Random sRandom = new System.Random();

		public static void InitState(int seed)
		{
			sRandom = new System.Random(seed);
		}

		/// <summary>From min up to, but not including, max.</summary>
		public static int Range(int min, int max)
		{
			return min >= max ? min : sRandom.Next(min, max);
		}

		/// <summary>From min to max, both included.</summary>
		public static float Range(float min, float max)
		{
			return min + (max - min) * (float)(sRandom.Next(0x1000001) / (double)0x1000000);
		}
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;

		public static float Abs(float f) { return Math.Abs(f); }
		public static int Abs(int i) { return Math.Abs(i); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
		public static int Min(int a, int b) { return Math.Min(a, b); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static int Max(int a, int b) { return Math.Max(a, b); }
		public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }

		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}
	}

	public enum ScreenOrientation
	{
		Portrait,
		LandscapeLeft,
	}

	public static class Screen
	{
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch,
		English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic,
		Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese,
		Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
		Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown,
	}

	public static class Application
	{
		public static int targetFrameRate = -1;

		/// <summary>The machine's UI language, English where the enum has no such name.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				CultureInfo culture = CultureInfo.CurrentUICulture;
				if (!culture.IsNeutralCulture)
					culture = culture.Parent;
				SystemLanguage language;
				return Enum.TryParse(culture.EnglishName, out language) ? language : SystemLanguage.English;
			}
		}

		/// <summary>Prints the JavaScript that the hosting page would run.</summary>
		public static void ExternalEval(string script)
		{
			Console.WriteLine("[page] " + script);
		}

		public static void ExternalCall(string functionName, params object[] args)
		{
			Console.WriteLine("[page] " + functionName + "(" + string.Join(", ", args.Select(a => JsonSerializer.Serialize(a))) + ");");
		}
	}
}
