/*
 * Keeps a UISprite's atlas matched to the system language. Start loads it once, and Update reloads
 * it whenever the language changes. The atlas for the current language extension comes from
 * Resources and, when Scale is set, the sprite is resized from the atlas data.
 */
using Assets.FenvilorLib.Unity3D.ResourcesHelpers;
using UnityEngine;

namespace Assets.Scripts.Localization
{
    public class LocalizedImage : MonoBehaviour
    {
        public bool Scale;
        /// <summary>
        /// Unknown at first, so the first Update normally reloads once more after Start.
        /// </summary>
        private SystemLanguage _currentLanguage = SystemLanguage.Unknown;

        void Start()
        {
            ChangeLocalization();
        }

        void Update()
        {
            if (_currentLanguage != UnityEngine.Application.systemLanguage)
            {
                _currentLanguage = UnityEngine.Application.systemLanguage;
                ChangeLocalization();
            }
        }

        private void ChangeLocalization()
        {
            ChangeAtlas();
            UpdateImage();
        }

        private void ChangeAtlas()
        {
            var currentLanguage = LocalizationManager.GetCurrentLanguageExtension();
            var sprite = gameObject.GetComponent<UISprite>();
            // Example: extension "en" gives "Graphics/Atlases/texts_en/texts_en".
            var newAtlas = (UIAtlas)Resources.Load("Graphics/Atlases/texts_" + currentLanguage + "/texts_" + currentLanguage, typeof(UIAtlas));
            sprite.atlas = newAtlas;
        }

        private void UpdateImage()
        {
            // Without Scale, the widget keeps its current size after the atlas swap.
            if (!Scale)
                return;

            var coefficient = GraphicCoefficient.GetCoefficient();
            var sprite = gameObject.GetComponent<UISprite>();
            var data = sprite.atlas.GetSprite(sprite.spriteName);
            // Example: atlas width 200 with coefficient 2 gives 100; the int cast truncates
            // fractions.
            sprite.width = (int)(data.width / coefficient);
            sprite.height = (int)(data.height / coefficient);
        }
    }
}
