/*
 * Checks which language's art the pages use. Atlas, texture and sprite names carry a language
 * suffix chosen from the UI culture and the platform, and text sprites are sized from their atlas
 * and the screen. The localizer falls back to unsuffixed names.
 */
using Assets.Scripts.Localization;
using Assets.Scripts.Localizer;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class LocalizationTests : PlayerTest
    {
        [Fact]
        public void TextsFollowTheUserLanguage()
        {
            Start("de-DE");
            Run("open gallery");
            Assert.StartsWith("Title texts_de/gallery_title 400x80 ", Shown("Title"));
            Run("open buy");
            Assert.StartsWith("BuyText texture get_full_version_bg_txt_de ", Shown("BuyText"));
            Assert.StartsWith("BuyTitle -/buy_title_de ", Shown("BuyTitle"));
        }

        [Fact]
        public void ScaledTextSpriteTakesItsSizeFromTheAtlas()
        {
            Screen.width = 640;
            Screen.height = 480;
            Run("open gallery");
            // The title is 400 by 80 on the default 1280 by 960 screen (see the German test);
            // halving the screen halves it to 200 by 40.
            Assert.Contains("texts_en/gallery_title 200x40 ", Shown("Title"));
        }

        /// <summary>
        /// zh-TW gives cht on Android but chs on LinuxPlayer, and Swahili gives the English
        /// default.
        /// </summary>
        [Theory]
        [InlineData("de-DE", RuntimePlatform.Android, "de")]
        [InlineData("zh-TW", RuntimePlatform.Android, "cht")]
        [InlineData("zh-TW", RuntimePlatform.LinuxPlayer, "chs")]
        [InlineData("sw-KE", RuntimePlatform.Android, "en")]
        public void LanguageExtension(string culture, RuntimePlatform platform, string extension)
        {
            // The platform is set before Start so the scene is built on it; Dispose sets it back
            // to Android.
            UnityEngine.Application.platform = platform;
            Start(culture);
            Assert.Equal(extension, LocalizationManager.GetCurrentLanguageExtension());
        }

        [Fact]
        public void LockalizerFallsBackToItsDefault()
        {
            Start("fr-FR");
            Run("open buy");
            // French shows the unsuffixed buy title.
            Assert.StartsWith("BuyTitle -/buy_title ", Shown("BuyTitle"));
            Start("de-DE");
            var localizer = GameObject.Find("Application").GetComponent<AppLocalizer>();
            // These are set after the scene is built; the test expects them to apply when the buy
            // page next opens.
            localizer.SystemLanguage = false;
            localizer.SelectedLanguage = AppLocalizer.DefaultLocalizationName;
            Run("open buy");
            Assert.StartsWith("BuyTitle -/buy_title ", Shown("BuyTitle"));
        }
    }
}
