/*
 * Drives the water level value of the renderer's material through "_WaterLevel", held between 0
 * and 1.
 */
using UnityEngine;

//水球进度
public class WaterSphere : MonoBehaviour
{
    //水球材质球
    public MeshRenderer waterRenderer;

    public void SetWaterLevel(float lv)
    {
        if (lv <= 0)
            lv = 0;
        else if (lv < 0.1f)
            lv = 0.08f;
        else if (lv > 1)
            lv = 1;
        waterRenderer.material.SetFloat("_WaterLevel", lv);
    }
}
