/*
 * Loads the language-specific full-version background text texture once at Start and does not
 * react to later language changes.
 */
using UnityEngine;

namespace Assets.Scripts.Localization
{
    public class LocalizedTexture : MonoBehaviour
    {
        public UITexture Text;

        private void Start()
        {
            var lang = LocalizationManager.GetCurrentLanguageExtension();
            Text.mainTexture = (Texture)Resources.Load("Graphics/buy full text/get_full_version_bg_txt_" + lang);
        }
    }
}
