// Stand-in for the Anti-Cheat Toolkit's ObscuredPrefs: typed saved values kept in a file under persistentDataPath, readable only under the CryptoKey they were written with.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public static class ObscuredPrefs
	{
		public static string CryptoKey = "e806f6";

		static Dictionary<string, string> entries;
		static string loadedFrom;

		// Each entry is stored as: hash(CryptoKey, key) TAB base64(type letter + value, XOR-ed with CryptoKey).
		// A value read as another type than it was written with gives that type's default.
		static Dictionary<string, string> Entries
		{
			get
			{
				string path = Path.Combine(Application.persistentDataPath, "ObscuredPrefs.txt");
				if (entries == null || loadedFrom != path)
				{
					entries = new Dictionary<string, string>();
					loadedFrom = path;
					if (File.Exists(path))
					{
						foreach (string line in File.ReadAllLines(path))
						{
							string[] part = line.Split('\t');
							if (part.Length == 2)
							{
								entries[part[0]] = part[1];
							}
						}
					}
				}
				return entries;
			}
		}

		static string Name(string key)
		{
			return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(CryptoKey + "\n" + key)));
		}

		static byte[] Xor(byte[] data)
		{
			byte[] k = Encoding.UTF8.GetBytes(CryptoKey);
			for (int i = 0; i < data.Length && k.Length > 0; i++)
			{
				data[i] ^= k[i % k.Length];
			}
			return data;
		}

		static void Set(string key, char type, string value)
		{
			Entries[Name(key)] = Convert.ToBase64String(Xor(Encoding.UTF8.GetBytes(type + value)));
			Write();
		}

		// The stored text of the value, or null when the key is missing or holds another type.
		static string Get(string key, char type)
		{
			string stored;
			if (!Entries.TryGetValue(Name(key), out stored))
			{
				return null;
			}
			string plain = Encoding.UTF8.GetString(Xor(Convert.FromBase64String(stored)));
			return plain.Length > 0 && plain[0] == type ? plain.Substring(1) : null;
		}

		static void Write()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(loadedFrom));
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> e in entries)
			{
				lines.Add(e.Key + "\t" + e.Value);
			}
			File.WriteAllLines(loadedFrom, lines);
		}

		public static void SetInt(string key, int value) { Set(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetLong(string key, long value) { Set(key, 'l', value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, 's', value); }
		public static void SetBool(string key, bool value) { Set(key, 'b', value ? "1" : "0"); }

		public static int GetInt(string key)
		{
			string v = Get(key, 'i');
			return v == null ? 0 : int.Parse(v, CultureInfo.InvariantCulture);
		}

		public static long GetLong(string key)
		{
			string v = Get(key, 'l');
			return v == null ? 0L : long.Parse(v, CultureInfo.InvariantCulture);
		}

		public static float GetFloat(string key)
		{
			string v = Get(key, 'f');
			return v == null ? 0f : float.Parse(v, CultureInfo.InvariantCulture);
		}

		public static string GetString(string key)
		{
			return Get(key, 's') ?? string.Empty;
		}

		public static bool GetBool(string key)
		{
			return Get(key, 'b') == "1";
		}

		public static bool HasKey(string key)
		{
			return Entries.ContainsKey(Name(key));
		}

		public static void DeleteKey(string key)
		{
			if (Entries.Remove(Name(key)))
			{
				Write();
			}
		}
	}
}
