using UnityEngine;
using UnityEngine.UI;

namespace SmartLocalization.Editor
{
	/// <summary>
	/// This component automatically Localizes text on a gameobject when the language is switched.
	/// </summary>
	[RequireComponent(typeof(Text))]
	public class LocalizedText : MonoBehaviour
	{
		#region Public Variables

		/// <summary>
		/// The localized key.
		/// </summary>
		[SerializeField]
		public string localizedKey = "INSERT_KEY_HERE";

		#endregion

		#region Private Variables

		private Text textObject;

		#endregion


		void Start()
		{
			textObject = GetComponent<Text>();

			// Attach the OnChangeLanguage method to the ChangeLanguage event, then call it
			LanguageManager languageManager = LanguageManager.Instance;
			// Subscribes before the direct call, so the text is filled in now and again on every
			// later language change.
			languageManager.OnChangeLanguage += OnChangeLanguage;
			OnChangeLanguage(languageManager);
		}
		void OnDestroy()
		{
			// HasInstance is checked first, so no manager is requested just to unsubscribe.
			if (LanguageManager.HasInstance) {
				LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
			}
		}

		void OnChangeLanguage(LanguageManager languageManager)
		{
			// The text comes from LanguageManager.Instance, not the passed argument. An unset key
			// is looked up as "INSERT_KEY_HERE".
			textObject.text = LanguageManager.Instance.GetTextValue(localizedKey);
		}
	}
}
