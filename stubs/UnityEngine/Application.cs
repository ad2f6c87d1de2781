// Stand-in for UnityEngine's Application, RuntimePlatform and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		WindowsEditor,
		WindowsPlayer,
		WebPlayer,
	}

	public static class Application
	{
		// Unity's runtime has the Windows code pages that ExcelDataReader asks for.
		static Application()
		{
			Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
		}

		// The player the scripts run on; the host may name another.
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsPlayer;

		// The folder that the program runs from, with no trailing slash.
		public static string dataPath
		{
			get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); }
		}

		public static string loadedLevelName { get; internal set; }

		// At the end of the frame the current level's objects are destroyed and the named level built.
		public static void LoadLevel(string name)
		{
			Engine.mLevelToLoad = name;
		}

		public static void Quit()
		{
			PlayerPrefs.Save();
			Engine.isQuitting = true;
		}
	}

	// Values kept in memory, read from and saved to PlayerPrefs.txt in dataPath: a line a key, the
	// key and its value parted by a tab.
	public static class PlayerPrefs
	{
		private static string mPath = Application.dataPath + "/PlayerPrefs.txt";
		private static Dictionary<string, string> mValues = File.Exists(mPath)
			? File.ReadAllLines(mPath).Select(line => line.Split('\t', 2)).ToDictionary(pair => pair[0], pair => pair[1])
			: new Dictionary<string, string>();

		public static bool HasKey(string key)
		{
			return mValues.ContainsKey(key);
		}

		public static string GetString(string key)
		{
			string value;
			return mValues.TryGetValue(key, out value) ? value : string.Empty;
		}

		public static void SetString(string key, string value)
		{
			mValues[key] = value;
		}

		public static float GetFloat(string key)
		{
			float value;
			return float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0f;
		}

		public static void SetFloat(string key, float value)
		{
			mValues[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static void Save()
		{
			File.WriteAllLines(mPath, mValues.Select(pair => pair.Key + "\t" + pair.Value));
		}

		public static void DeleteAll()
		{
			mValues.Clear();
		}
	}
}
