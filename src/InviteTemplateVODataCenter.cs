/// <summary>
/// The table of the invitation rewards' tiers (InviteTemplateVO rows), which the invite page lists.
/// </summary>
public class InviteTemplateVODataCenter : StaticDataCenterBase
{
	public InviteTemplateVO[] array;

	public static InviteTemplateVODataCenter instance;

	public override object[] CreateArray(int arrayNum)
	{
		array = new InviteTemplateVO[arrayNum];
		return array;
	}

	public override void Init()
	{
		instance = this;
	}
}
