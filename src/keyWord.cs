/// <summary>
/// Serializable record pairing a numeric id with one word string.
/// </summary>
[System.Serializable]
public class keyWord
{
    public int id;
    public string word;
}
