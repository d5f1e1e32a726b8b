/*
 * Fits the map texture to the screen: width is the root's active height times screen width over
 * height, and height is three quarters of that.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FbMapScreenAdapttion : MonoBehaviour
{
	public UITexture mapTex;

	private void Start()
	{
	}

	private void AdapteToScreen()
	{
		UIRoot uIRoot = UIRoot.list[0];
		float num = (float)(uIRoot.activeHeight * Screen.width / Screen.height);
		this.mapTex.width = (int)num;
		this.mapTex.height = (int)(num * 0.75f);
	}
}
