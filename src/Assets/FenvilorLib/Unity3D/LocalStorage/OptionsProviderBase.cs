/*
 * Saves options to PlayerPrefs as invariant-culture strings and reads them back as the default's
 * type: enums by name, others through Convert.ChangeType. Saving 1.5 and reading with default 0f
 * gives 1.5f. A missing key returns the default.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.LocalStorage
{
    public class OptionsProviderBase
    {
        public object GetValueOrDefault(string key, object defaultValue)
        {
            if (!PlayerPrefs.HasKey(key))
            {
                return defaultValue;
            }
            var value = PlayerPrefs.GetString(key);
            var type = defaultValue.GetType();
            return type.IsEnum ? Enum.Parse(type, value) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        public void Save(string key, object value)
        {
            PlayerPrefs.SetString(key, Convert.ToString(value, CultureInfo.InvariantCulture));
        }
    }
}
