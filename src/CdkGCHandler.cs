/*
 * Passes the CDK redemption reply straight to the CDK panel's CDKError.
 */
using UnityEngine;

public class CdkGCHandler
{
	public CdkGCHandler()
	{
		       
	}

	public static void GC_Draw_Cdk(GC_Draw_Cdk_Msg msg)
	{
		CDKPanel.instance.CDKError(msg);
	}
}
