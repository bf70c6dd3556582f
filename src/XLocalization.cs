using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Localized strings of the current language, read once from Resources/Localization/(language),
/// one key=value a line.
/// </summary>
public static class XLocalization
{
    public static string language = "English";

    private static Dictionary<string, string> table;
    private static string tableLanguage;

    /// <summary>
    /// A key not in the table logs a warning naming the object and gives the key itself.
    /// </summary>
    public static string Get(GameObject owner, string key)
    {
        if (table == null || tableLanguage != language)
            Load();

        string value;
        if (table.TryGetValue(key, out value))
            return value;

        Debug.LogWarning("XLocalization: no key \"" + key + "\" in " + language + ", asked by " + owner.name);
        return key;
    }

    private static void Load()
    {
        table = new Dictionary<string, string>();
        tableLanguage = language;
        TextAsset file = Resources.Load<TextAsset>("Localization/" + language);
        if (file == null)
            return;

        foreach (string line in file.text.Split('\n'))
        {
            int split = line.IndexOf('=');
            if (split > 0)
                table[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
        }
    }
}
