/*
 * Shows mana as a water-level shader bar with a numeric label. It also launches fly-balls whose
 * arrival adds their stored value to battle mana through LevelManagerBattle.ChangeMana. The
 * fly-ball manager is set up lazily on the first ShowManaBall.
 */
using UnityEngine;

public class EnergySliderCtrl : MonoBehaviour
{
    public const int WARNING_MANA = 20;
    public FlyBallManager flyBallManager;
    public UILabel slederText;
    public MeshRenderer waterRenderer;
    public MeshRenderer borderRenderer;
    public GameObject glint;

    private bool inited = false;

    public void Clear()
    {
        flyBallManager.Clear();
    }

    public void ShowManaBall(Vector3 posFrom, int value)
    {
        if (!inited)
        {
            inited = true;
            flyBallManager.Init(OnFlyBallHit, slederText);
        }
        flyBallManager.ShowFlyBall(posFrom, value);
    }

    public void OnFlyBallHit(FlyBallCtrl ctrl)
    {
        LevelManagerBattle.ChangeMana(ctrl.storeValue);
    }

    /// <summary>
    /// The shader level is cur / max, so max must be non-zero. The glint shows when the bar is
    /// full. Below WARNING_MANA the count and border turn red, and the border colour only changes
    /// while a label is assigned.
    /// </summary>
    public void SetSlider(float max, float cur)
    {
        if (glint != null)
            glint.SetActive(cur >= max);
        waterRenderer.material.SetFloat("_WaterLevel", cur / max);
        if (slederText != null)
        {
            if (cur < WARNING_MANA)
            {
                slederText.text = string.Format("[ff0000]{0}[-]/{1}", cur, max);
                borderRenderer.material.SetColor("_MainColor", Color.red);
            }
            else
            {
                slederText.text = string.Format("{0}/{1}", cur, max);
                borderRenderer.material.SetColor("_MainColor", new Color(0.06f, 0.623f, 0.803f));
            }
        }
    }

    public void InitSliderLenth(int num)
    {
    }
}
