// Stand-in for NGUI's Localization: looks keys up in the Localization text in Resources (lines of key,text
// after a header line); a key not found is its own text.
using System.Collections.Generic;
using UnityEngine;

public static class Localization
{
    static Dictionary<string, string> mDictionary;

    public static string Get(string key)
    {
        if (mDictionary == null)
        {
            mDictionary = new Dictionary<string, string>();
            TextAsset asset = Resources.Load("Localization") as TextAsset;
            string[] lines = asset != null ? asset.text.Split('\n') : new string[0];
            for (int i = 1; i < lines.Length; i++)
            {
                string[] cols = lines[i].TrimEnd('\r').Split(',');
                if (cols.Length > 1) mDictionary[cols[0]] = cols[1];
            }
        }
        return mDictionary.TryGetValue(key, out string val) ? val : key;
    }
}
