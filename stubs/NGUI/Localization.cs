// Stands in for NGUI, which can't run here: its localization table, read from Localization.txt
// beside the program (a "KEY,English" header, then "key,text" rows).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class Localization
{
    private static Dictionary<string, string> _texts;

    /// <summary>
    /// The key's text; a key that the table lacks comes back as itself.
    /// </summary>
    public static string Get(string key, bool warnIfMissing)
    {
        if (_texts == null)
        {
            _texts = new Dictionary<string, string>();
            string[] rows = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Localization.txt"));
            for (int i = 1; i < rows.Length; i++)
            {
                int comma = rows[i].IndexOf(',');
                if (comma > 0)
                {
                    _texts[rows[i].Substring(0, comma)] = rows[i].Substring(comma + 1);
                }
            }
        }
        string text;
        if (_texts.TryGetValue(key, out text))
        {
            return text;
        }
        if (warnIfMissing)
        {
            Debug.Log("Localization key not found: '" + key + "'");
        }
        return key;
    }
}
