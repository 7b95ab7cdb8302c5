// Stand-in for the Unity engine's PlayerPrefs: keys with int or string values, kept in one
// file so that saved data outlives the process. The file is the one SUPERZOMBIE_PREFS names,
// else PlayerPrefs.txt in the user's local application data; FilePath changes it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> sValues;
		static string sFilePath;

		public static string FilePath
		{
			get
			{
				return sFilePath ?? Environment.GetEnvironmentVariable("SUPERZOMBIE_PREFS")
					?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SuperZombie", "PlayerPrefs.txt");
			}
			set
			{
				sFilePath = value;
				sValues = null;
			}
		}

		/// <summary>Read from the file at first use: one "key, type, value" line a key, tab-separated.</summary>
		static Dictionary<string, object> Values
		{
			get
			{
				if (sValues == null)
				{
					sValues = new Dictionary<string, object>();
					if (File.Exists(FilePath))
					{
						foreach (string[] cells in File.ReadAllLines(FilePath).Select(l => l.Split('\t')).Where(c => c.Length == 3))
							sValues[cells[0]] = cells[1] == "int" ? int.Parse(cells[2]) : cells[2];
					}
				}
				return sValues;
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void DeleteAll() { Values.Clear(); }

		public static int GetInt(string key)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static string GetString(string key)
		{
			object value;
			return Values.TryGetValue(key, out value) ? value as string ?? string.Empty : string.Empty;
		}

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
			File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
		}
	}
}
