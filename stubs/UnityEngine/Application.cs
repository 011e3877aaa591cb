// Stand-in for the Unity engine: Application (language from the machine, version set by the host, level loading, quit and URLs logged).
using System.Globalization;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum SystemLanguage { English, Turkish, German, French, Spanish, Italian, Portuguese, Russian, Unknown }

    public static class Application
    {
        private static SystemLanguage? language;

        static Application()
        {
            EngineHost.Resetting += () => QuitRequested = false;
        }

        public static bool QuitRequested;

        public static bool isPlaying { get { return true; } }

        public static string version { get; set; } = "1.0";

        public static SystemLanguage systemLanguage
        {
            get
            {
                if (language == null) language = FromCulture(CultureInfo.CurrentUICulture);
                return language.Value;
            }
            set { language = value; }
        }

        private static SystemLanguage FromCulture(CultureInfo culture)
        {
            switch (culture.TwoLetterISOLanguageName)
            {
                case "tr": return SystemLanguage.Turkish;
                case "de": return SystemLanguage.German;
                case "fr": return SystemLanguage.French;
                case "es": return SystemLanguage.Spanish;
                case "it": return SystemLanguage.Italian;
                case "pt": return SystemLanguage.Portuguese;
                case "ru": return SystemLanguage.Russian;
                // Languages not listed become English here, where Unity reports the machine's
                // actual language, or Unknown.
                default: return SystemLanguage.English;
            }
        }

        public static void LoadLevel(int index) { SceneManager.LoadScene(index); }
        public static void LoadLevel(string name) { SceneManager.LoadScene(name); }

        /// <summary>
        /// Quit and OpenURL only log, and Quit sets QuitRequested, where Unity closes the player
        /// and opens the address.
        /// </summary>
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            QuitRequested = true;
        }

        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL " + url);
        }
    }
}
