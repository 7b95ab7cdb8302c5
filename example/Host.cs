using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// Does the engine's part for the start and the tests: builds and loads the scene, runs the
	/// frames at the rate the game asks for, and carries out the player's commands.
	/// </summary>
	public sealed class Host
	{
		public readonly Scene Scene;

		public Host(string prefsFile = null)
		{
			Engine.Reset();
			if (prefsFile != null)
				PlayerPrefs.FilePath = prefsFile;
			Scene = Scene.Build();
			Engine.Load();
		}

		float FrameTime
		{
			get { return 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30); }
		}

		public void Wait(float seconds)
		{
			for (int frames = (int)Math.Round(seconds / FrameTime); frames > 0; frames--)
				Engine.Frame(FrameTime);
		}

		/// <summary>Carries out one command line; false once the game has quit.</summary>
		public bool Run(string line)
		{
			string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			string command = words.Length > 0 ? words[0] : string.Empty;
			string rest = words.Length > 1 ? words[1] : string.Empty;
			string[] args = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			float seconds;
			switch (command)
			{
			case "":
				break;
			case "wait" when args.Length == 1 && Number(args[0], out seconds):
				Wait(seconds);
				break;
			case "hold" when args.Length == 2 && Number(args[1], out seconds):
				Input.Hold(args[0], true);
				Wait(seconds);
				Input.Hold(args[0], false);
				break;
			case "press" when args.Length == 1:
				Input.Press(args[0]);
				Wait(FrameTime);
				break;
			case "click" when args.Length > 0:
				GameObject button = OnScreenButton(rest);
				if (button != null)
				{
					Scene.Manager.SendMessage(Scene.Buttons[button], button);
					Wait(FrameTime);
				}
				break;
			case "hover" when args.Length > 1 && (args[^1] == "on" || args[^1] == "off"):
				OnScreenButton(rest.Substring(0, rest.LastIndexOf(' ')))?.SendMessage("OnHover", args[^1] == "on");
				break;
			case "focus":
				Engine.Focus();
				break;
			case "send" when args.Length >= 2:
				string[] parts = rest.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
				GameObject target = Engine.Objects.FirstOrDefault(o => o.name == parts[0] && o.activeInHierarchy);
				if (target == null)
					Console.WriteLine("No object named " + parts[0] + ".");
				else
					target.SendMessage(parts[1], parts.Length > 2 ? parts[2] : null);
				break;
			case "seed" when args.Length == 1 && int.TryParse(args[0], out int seed):
				UnityEngine.Random.InitState(seed);
				break;
			case "show":
				Show();
				break;
			case "quit":
				Engine.Quit();
				return false;
			default:
				Console.WriteLine("Unknown command or arguments: " + line.Trim() + " (wait S, hold KEY S, press KEY, click NAME, hover NAME on|off, focus, send OBJECT METHOD ARG, seed N, show, quit)");
				break;
			}
			return true;
		}

		static bool Number(string text, out float value)
		{
			return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) && value >= 0f;
		}

		/// <summary>The button of that name that the player can see, else null with a message.</summary>
		GameObject OnScreenButton(string name)
		{
			GameObject button = Scene.Buttons.Keys.FirstOrDefault(b => b.name == name && Visible(b.GetComponent<UIWidget>()) > 0f);
			if (button == null)
				Console.WriteLine("No button " + name + " on screen.");
			return button;
		}

		/// <summary>
		/// The widget's alpha through the widgets and panels above it, as NGUI fades a child with its
		/// parents; 0 when it or a parent is inactive.
		/// </summary>
		public static float Visible(UIWidget widget)
		{
			if (!widget.gameObject.activeInHierarchy)
				return 0f;
			float alpha = 1f;
			for (Transform t = widget.transform; t != null; t = t.parent)
				alpha *= (t.GetComponent<UIWidget>()?.alpha ?? 1f) * (t.GetComponent<UIPanel>()?.alpha ?? 1f);
			return alpha;
		}

		/// <summary>Prints each visible widget with its path, position and text, sprite or texture; then the sounds playing.</summary>
		public void Show()
		{
			foreach (UIWidget widget in Engine.Objects.Where(o => o.transform.parent == null).SelectMany(o => o.GetComponentsInChildren<UIWidget>(false)))
			{
				float alpha = Visible(widget);
				if (alpha <= 0f)
					continue;
				string content = widget is UILabel label ? "text \"" + label.text + "\""
					: widget is UISprite sprite ? "sprite " + sprite.spriteName
					: "texture " + ((UITexture)widget).mainTexture?.name;
				Console.WriteLine(Path(widget.transform) + " " + widget.transform.localPosition + " " + content + (alpha < 1f ? string.Format(CultureInfo.InvariantCulture, " alpha {0:0.##}", alpha) : string.Empty));
			}
			IEnumerable<string> sounds = Engine.Objects.SelectMany(o => o.GetComponents<AudioSource>()).Where(s => s.isPlaying)
				.Select(s => s.clip.name + (s.loop ? " (loop)" : string.Empty));
			Console.WriteLine("sound" + (AudioListener.volume > 0f ? string.Empty : " (muted)") + ": " + string.Join(", ", sounds));
		}

		static string Path(Transform t)
		{
			return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
		}
	}
}
