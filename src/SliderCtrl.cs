/*
 * Shows a cur/max value as text and as the water material's _WaterLevel float, and switches the
 * glint on once cur reaches max.
 */
using UnityEngine;

public class SliderCtrl : MonoBehaviour
{
	public UILabel slederText;
	public MeshRenderer waterRenderer;
	public GameObject glint;

	public void SetSliderText(string text)
	{
		slederText.text=text;
	}
	public void SetSlider(float max,float cur)
	{
		glint.SetActive(cur>=max);

		waterRenderer.material.SetFloat("_WaterLevel",cur/max);

		slederText.text=cur.ToString()+"/"+max.ToString();
	}
	
	public void InitSliderLenth(int num){

	}
}
