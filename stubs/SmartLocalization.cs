// Stands in for the SmartLocalization runtime (LanguageManager, SmartCultureInfo): texts from Resources/Localization/Language.<code>.txt, one key=value a line.
using System.Collections.Generic;
using UnityEngine;

namespace SmartLocalization
{
	public delegate void ChangeLanguageEventHandler(LanguageManager languageManager);

	public class SmartCultureInfo
	{
		public string languageCode;

		public SmartCultureInfo(string languageCode)
		{
			this.languageCode = languageCode;
		}
	}

	public class LanguageManager : MonoBehaviour
	{
		const string DefaultLanguage = "en";

		static LanguageManager instance;

		static Dictionary<string, string> IsoCodes = new Dictionary<string, string> {
			{ "Chinese", "zh-CHS" }, { "ChineseSimplified", "zh-CHS" },
			{ "ChineseTraditional", "zh-CHT" },
			{ "English", "en" }
		};

		Dictionary<string, string> texts = new Dictionary<string, string>();

		public string loadedLanguage;

		public event ChangeLanguageEventHandler OnChangeLanguage;

		public static LanguageManager Instance
		{
			get {
				if (instance == null) {
					GameObject go = new GameObject("LanguageManager");
					DontDestroyOnLoad(go);
					instance = go.AddComponent<LanguageManager>();
					instance.ChangeLanguage(DefaultLanguage);
				}
				return instance;
			}
		}

		public static bool HasInstance
		{
			get { return instance != null; }
		}

		public void ChangeLanguage(SmartCultureInfo cultureInfo)
		{
			ChangeLanguage(cultureInfo.languageCode);
		}

		// Loads the language file of that code (matched case-insensitively), then raises OnChangeLanguage.
		// An unknown code keeps the current language.
		public void ChangeLanguage(string languageCode)
		{
			string code = FindLanguage(languageCode);
			if (code == null) {
				Debug.Log("Language: " + languageCode + " is not supported, keeping " + loadedLanguage);
				return;
			}
			TextAsset file = (TextAsset)Resources.Load(FilePath(code), typeof(TextAsset));
			texts = Parse(file.text);
			loadedLanguage = code;
			Debug.Log("Language: " + code);
			if (OnChangeLanguage != null) {
				OnChangeLanguage(this);
			}
		}

		// A missing key is logged and the key itself is returned, so callers always get a string.
		public string GetTextValue(string key)
		{
			string value;
			if (texts.TryGetValue(key, out value)) {
				return value;
			}
			Debug.Log("Language: no text for key '" + key + "' in " + loadedLanguage);
			return key;
		}

		// The device language, if a language file exists for it; otherwise null.
		public SmartCultureInfo GetDeviceCultureIfSupported()
		{
			string code;
			if (!IsoCodes.TryGetValue(Application.systemLanguage.ToString(), out code)) {
				return null;
			}
			code = FindLanguage(code);
			return code == null ? null : new SmartCultureInfo(code);
		}

		// The file names follow culture casing ("en", "zh-CHS"): the code is tried as given, then in that casing.
		static string FindLanguage(string languageCode)
		{
			string[] parts = languageCode.Split('-');
			parts[0] = parts[0].ToLowerInvariant();
			for (int i = 1; i < parts.Length; i++) {
				parts[i] = parts[i].ToUpperInvariant();
			}
			string canonical = string.Join("-", parts);
			foreach (string code in new[] { languageCode, canonical }) {
				if (code != "" && Resources.Load(FilePath(code), typeof(TextAsset)) != null) {
					return code;
				}
			}
			return null;
		}

		static string FilePath(string code)
		{
			return "Localization/Language." + code;
		}

		// key=value lines; '#' starts a comment line; "\n" in a value is a line break.
		static Dictionary<string, string> Parse(string text)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();
			foreach (string rawLine in text.Split('\n')) {
				string line = rawLine.TrimEnd('\r').TrimStart('\uFEFF');
				int eq = line.IndexOf('=');
				if (line.StartsWith("#") || eq < 0) {
					continue;
				}
				result[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Replace("\\n", "\n");
			}
			return result;
		}
	}
}
