/*
 * Shows a total-damage label at a world position for 1.5 seconds, then hides itself from its own
 * Update countdown.
 */
using UnityEngine;

public class BattleTipSkill : MonoBehaviour
{
    public UILabel damageNum;
    public float showTime;

    // Update is called once per frame
    private void Update()
    {
        // A showTime of 0 means idle. Only a positive value counts down and triggers the hide.
        if (showTime > 0)
        {
            showTime -= Time.deltaTime;
            if (showTime <= 0)
            {
                showTime = 0;
                HideTotalDamage();
            }
        }
    }

    public void HideTotalDamage()
    {
        gameObject.SetActive(false);
    }
    //显示
    public void ShowTotalDamage(int damage, Vector3 showPos)
    {
        // The world point goes through the main camera to screen space, then back through the UI
        // camera. Its z is then set to the parent's z, so the label lands over the 3D spot.
        Vector3 w2s = Camera.main.WorldToScreenPoint(showPos);

        Vector3 s2w = BattleTip.uiCamera.ScreenToWorldPoint(w2s);
        s2w.z = transform.parent.transform.position.z;
        transform.position = s2w;

        damageNum.text = damage.ToString();
        showTime = 1.5f;
        gameObject.SetActive(true);
    }
}
