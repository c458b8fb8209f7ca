/*
 * Holds the app's language choice, which is either the device language or a language picked by
 * enum name in the inspector. "Default" means that no localized value should be used.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Assets.Scripts.Localizer
{
	public class AppLocalizer : MonoBehaviour
	{
        public static string DefaultLocalizationName = "Default";

		public bool SystemLanguage = true;

		[HideInInspector]
		public List<SystemLanguage> SupportedLanguages = new List<SystemLanguage>();

		[HideInInspector]
		public string SelectedLanguage;

		public SystemLanguage GetCurrentLanguage()
		{
			// SelectedLanguage is parsed by enum member name, so "French" gives
			// SystemLanguage.French. Enum.Parse throws for a string that names no member, so
			// callers check IsDefaultValues first.
			if(SystemLanguage)
				return UnityEngine.Application.systemLanguage;
			else
                return (SystemLanguage)System.Enum.Parse(typeof(SystemLanguage), SelectedLanguage);
		}

        public bool IsDefaultValues()
        {
            // True only when the manual choice is active and its name equals
            // DefaultLocalizationName.
            return !SystemLanguage && SelectedLanguage == DefaultLocalizationName;
        }
	}
}
