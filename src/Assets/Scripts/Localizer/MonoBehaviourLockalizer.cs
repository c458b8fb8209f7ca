/*
 * On enable, writes one localized value into a named public field of another component through
 * reflection. The value comes from two parallel lists: LanguageObjectPair[i] pairs with
 * LocalizationValues[i]. DefaultValue is used when there is no AppLocalizer, when it holds default
 * settings, or when the current language is not listed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Assets.FenvilorLib.Unity3D.Application;

namespace Assets.Scripts.Localizer
{
	public class MonoBehaviourLockalizer : MonoBehaviour
	{
		public MonoBehaviour TargetMonoBehaviour;
		public string TargetField;

		public AppLocalizer AppLocalizer;

		public SerializableValue DefaultValue;
		public List<SystemLanguage> LanguageObjectPair = new List<SystemLanguage>();
		[SerializeField][HideInInspector]
		public List<SerializableValue> LocalizationValues = new List<SerializableValue>();

		public Type FieldType;

		void OnEnable()
		{
            if (AppLocalizer == null)
            {
                // With no localizer assigned, the one on the application's root object is used.
                AppLocalizer = ApplicationBase.Current.gameObject.GetComponent<AppLocalizer>();
            }

		    // Without a target there is nothing to write, so it logs the error and stops.
		    if (TargetMonoBehaviour == null || string.IsNullOrEmpty(TargetField))
            {
                Debug.LogError("MonoBehaviourLockalizer: set TargetMonoBehaviour and TargetField.");
                return;
            }

            SetObject(GetObject());
		}

		public SerializableValue GetObject()
		{
			if( AppLocalizer == null || AppLocalizer.IsDefaultValues())
				return DefaultValue;

		    SystemLanguage language = AppLocalizer.GetCurrentLanguage();

			if( !LanguageObjectPair.Contains(language) )
				return DefaultValue;

			// Relies on both lists keeping the same length and order.
			return LocalizationValues[LanguageObjectPair.IndexOf(language)];
		}

		private void SetObject(SerializableValue obj)
		{
			// Type.GetField(name) matches only public fields. A missing name returns null and the
			// SetValue call then throws. The boxed value must also be assignable to the field's
			// type.
			TargetMonoBehaviour.GetType().GetField( TargetField ).SetValue( TargetMonoBehaviour, obj.Value() );
		}
	}
}
