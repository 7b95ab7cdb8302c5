// Stand-in for the NGUI plug-in: widgets, panels, roots, atlases, localization and the shared
// text settings, with the members the game's scripts call. Nothing is drawn; the start prints
// the widgets instead.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;
	public int depth;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
	public Font trueTypeFont;
	public int fontSize = 32;
	public FontStyle fontStyle;
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName = string.Empty;

	public void SetDirty()
	{
	}
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

/// <summary>Fades the widgets under it with its alpha; it covers the whole screen.</summary>
public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
	public Vector2 clipOffset;
	public Vector4 baseClipRegion;

	public float width { get { return Screen.width; } }
	public float height { get { return Screen.height; } }
}

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 1080;
}

public sealed class UIAtlas : UnityEngine.Object
{
}

/// <summary>Sets its label's text from its key when the language changes, while it is enabled.</summary>
public class UILocalize : MonoBehaviour
{
	public string key;

	void OnLocalize()
	{
		if (enabled)
			GetComponent<UILabel>().text = Localization.Get(key);
	}
}

/// <summary>
/// The game's text table, Resources/Localization.txt beside the build: a CSV whose first row is
/// KEY and the language names.
/// </summary>
public static class Localization
{
	static List<string> sLanguages;
	static Dictionary<string, string[]> sRows;

	public static string language { get; set; }

	/// <summary>The text in the chosen language, else in the first language, else the key.</summary>
	public static string Get(string key)
	{
		if (sRows == null)
			Load();
		string[] row;
		if (key == null || !sRows.TryGetValue(key, out row))
			return key;
		int column = sLanguages.IndexOf(language ?? string.Empty) + 1;
		return column > 0 && column < row.Length && row[column].Length > 0 ? row[column] : row.Length > 1 ? row[1] : key;
	}

	static void Load()
	{
		List<string[]> rows = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Localization.txt"))
			.Where(l => l.Length > 0).Select(SplitCsv).ToList();
		sLanguages = rows[0].Skip(1).ToList();
		sRows = rows.Skip(1).ToDictionary(r => r[0]);
	}

	static string[] SplitCsv(string line)
	{
		List<string> cells = new List<string>();
		string cell = string.Empty;
		bool quoted = false;
		for (int i = 0; i < line.Length; i++)
		{
			char c = line[i];
			if (c == '"' && quoted && i + 1 < line.Length && line[i + 1] == '"')
				cell += line[++i];
			else if (c == '"')
				quoted = !quoted;
			else if (c == ',' && !quoted)
			{
				cells.Add(cell);
				cell = string.Empty;
			}
			else
				cell += c;
		}
		cells.Add(cell);
		return cells.ToArray();
	}
}

public static class NGUITools
{
	/// <summary>Sends the message to every script of every active GameObject.</summary>
	public static void Broadcast(string funcName)
	{
		foreach (GameObject go in Engine.Objects.Where(o => o.activeInHierarchy).ToArray())
			go.SendMessage(funcName);
	}
}

/// <summary>The shared text settings; sizes are measured plainly, half the font size a character.</summary>
public static class NGUIText
{
	public static Font dynamicFont;
	public static int fontSize = 16;
	public static FontStyle fontStyle;

	public static Vector2 CalculatePrintedSize(string text)
	{
		return new Vector2(text.Length * fontSize * 0.5f, fontSize);
	}
}
