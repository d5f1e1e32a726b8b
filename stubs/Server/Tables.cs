// Stand-in for the game's servers: the template tables the client ships (the static data bundle's folder under
// Assets/StreamingAssets), which the game's servers share; each a tab-separated file, the first line the field names.
using System.Collections.Generic;
using System.IO;

namespace ServerStandIn
{
    public static class Tables
    {
        static readonly Dictionary<string, List<Dictionary<string, string>>> tables = new Dictionary<string, List<Dictionary<string, string>>>();

        public static List<Dictionary<string, string>> Rows(string name)
        {
            lock (tables)
            {
                if (tables.TryGetValue(name, out List<Dictionary<string, string>> rows)) return rows;
                rows = new List<Dictionary<string, string>>();
                string[] lines = File.ReadAllLines(Path.Combine(UnityEngine.Application.streamingAssetsPath, "Win", AssetBundlePath.STATIC_DATA_CENTER, name + ".txt"));
                string[] fields = lines[0].Split('\t');
                for (int i = 1; i < lines.Length; i++)
                {
                    if (lines[i].Length == 0) continue;
                    string[] cells = lines[i].Split('\t');
                    Dictionary<string, string> row = new Dictionary<string, string>();
                    for (int f = 0; f < fields.Length; f++) row[fields[f]] = f < cells.Length ? cells[f] : string.Empty;
                    rows.Add(row);
                }
                tables.Add(name, rows);
                return rows;
            }
        }
    }
}
