using System.Collections.Generic;

/// <summary>
/// Gives the text of a key in the current language (SharedManager.CurrentLanguage, an index into
/// SharedManager.Languages); a language without the key falls back to English, an unknown key to
/// the key itself.
/// </summary>
public static class Translator
{
    static Dictionary<string, Dictionary<string, string>> texts = new Dictionary<string, Dictionary<string, string>>
    {
        {
            "ConnectingToTV", new Dictionary<string, string>
            {
                {"English", "Connecting..."},
                {"Spanish", "Conectando..."},
                {"Portuguese", "Conectando..."},
                {"German", "Verbinden..."},
                {"French", "Connexion..."},
                {"Italian", "Connessione..."},
                {"Polish", "Łączenie..."}
            }
        }
    };

    public static string GetString(string key)
    {
        Dictionary<string, string> byLanguage;
        if (!texts.TryGetValue(key, out byLanguage))
        {
            return key;
        }

        string language = SharedManager.Languages[SharedManager.Instance.CurrentLanguage];
        string text;
        if (byLanguage.TryGetValue(language, out text) || byLanguage.TryGetValue("English", out text))
        {
            return text;
        }

        return key;
    }
}
