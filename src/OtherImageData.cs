/// <summary>
/// Serializable subclass of ImageResData that adds no members, so it carries only inherited data.
/// </summary>
[System.Serializable]
public class OtherImageData: ImageResData
{
}
