// Stand-in for the SmartLocalization plug-in: keeps and logs the language asked for.
using UnityEngine;

namespace SmartLocalization
{
    public class LanguageManager
    {
        public static LanguageManager Instance { get; } = new LanguageManager();

        public string language;

        public void ChangeLanguage(string languageCode)
        {
            language = languageCode;
            EngineHost.Write("language: " + languageCode);
        }
    }
}
