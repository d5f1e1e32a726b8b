// Stand-in for NGUI's ByteReader: reads a text of "key = value" lines ("//" comments, "\n" for a line break).
using System.Collections.Generic;
using System.Text;

public class ByteReader
{
    readonly string mText;

    public ByteReader(byte[] bytes)
    {
        mText = bytes == null ? "" : Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF');
    }

    public Dictionary<string, string> ReadDictionary()
    {
        Dictionary<string, string> dict = new Dictionary<string, string>();
        foreach (string raw in mText.Split('\n'))
        {
            string line = raw.Trim();
            if (line.StartsWith("//")) continue;
            string[] split = line.Split(new char[] { '=' }, 2);
            if (split.Length == 2 && split[0].Trim().Length > 0) dict[split[0].Trim()] = split[1].Trim().Replace("\\n", "\n");
        }
        return dict;
    }
}
