/*
 * Shows a spinning flower one second of real time after the object is enabled. Enabling it again
 * hides the flower and restarts the delay.
 */
using UnityEngine;

/// <summary>
/// 过场花动画
/// </summary>
public class LoadingFlowerCtrl : MonoBehaviour
{
    public const float FlowerShowDelayTime = 1f;

    public bool showLoadingFlower = false;

    public float panelOpenTime = 0;

    public GameObject flowerGo;

    public Transform transFlower;

    void OnEnable()
    {
        panelOpenTime = Time.realtimeSinceStartup + FlowerShowDelayTime;
        showLoadingFlower = false;
        flowerGo.SetActive(false);
    }

    void Update()
    {
        if (showLoadingFlower)
        {
            // Turns 3 degrees per frame, so the spin speed depends on the frame rate.
            transFlower.Rotate(0, 0, -3);
        }
        else if (panelOpenTime < Time.realtimeSinceStartup)
        {
            showLoadingFlower = true;
            flowerGo.SetActive(true);
        }
    }
}
