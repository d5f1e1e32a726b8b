/// <summary>
/// Publishes decompose and recover results, and their previews, through DynamicDataCenter. Each
/// handler wraps its message in a one-element object array under its own EmDataType key, so
/// listeners tell the four message kinds apart by that key.
/// </summary>
public class SmelterGCHandler
{
	public SmelterGCHandler()
	{
	}

	public static void GC_Smelter_Decompose(GC_Smelter_Decompose_Msg msg)
	{
		DynamicDataCenter.ReceiveData(EmDataType.RETRIEVE_SPLIT, new object[]
		{
			msg
		});
	}

	public static void GC_Smelter_Recover(GC_Smelter_Recover_Msg msg)
	{
		DynamicDataCenter.ReceiveData(EmDataType.RETRIEVE_REBRON, new object[]
		{
			msg
		});
	}

	public static void GC_Smelter_Show_Decompose(GC_Smelter_Show_Decompose_Msg msg)
	{
		DynamicDataCenter.ReceiveData(EmDataType.RETRIEVE_SHOW_SPLIT, new object[]
		{
			msg
		});
	}

	public static void GC_Smelter_Show_Recover(GC_Smelter_Show_Recover_Msg msg)
	{
		DynamicDataCenter.ReceiveData(EmDataType.RETRIEVE_SHOW_REBRON, new object[]
		{
			msg
		});
	}
}
