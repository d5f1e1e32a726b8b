/// <summary>
/// Serializable pair of ints: a vipLv and its vipIntegral.
/// </summary>
[System.Serializable]
public class VipTemplateVO
{
	public int vipLv;
	public int vipIntegral;
}
