/*
 * Draws a boss health bar split into several stacked segments. InitBossHp resets the bar and
 * starts a fill-up lasting BOSS_HP_INIT_DURATION, which Update advances until it reaches current
 * health. SetBossHp redraws the new health at once, while a half-transparent shallow bar drains
 * from the old value down to the new one at a fixed rate. Both bars split the overall percentage
 * across bossHpNum segments and colour each from spriteColor in rotation. They resize by
 * fillAmount or by width depending on the foreground sprite type, which Init captures once.
 */
using UnityEngine;

public class BossInfoCtrl : MonoBehaviour
{
    public const float BOSS_HP_INIT_DURATION = 3f;
    /// <summary>
    /// Drain rate of the shallow bar in overall-percentage units per second: at 0.2, draining from
    /// full to empty takes five seconds.
    /// </summary>
    public const float SHALLOW_SPEED = 0.2f;

    public int foregroundWidth = 370;
    public UISprite foreground;
    public UISprite foregroundBack;
    public UISprite foregroundShallow;
    public UIImageCtrl bossIcon;
    public UILabel bossName;
    public UILabel lastNumLabel;
    public GameObject lightEffect;
    /// <summary>
    /// Read from the foreground sprite on the first Init call, which also overwrites the defaults
    /// of foregroundWidth and foregroundWidthMin.
    /// </summary>
    private float foregroundX;


    private bool animate = false;
    private bool toHide = false;
    private bool isInit = true;
    private bool isFillBloodSprite;
    private float bossHpPercent;
    private float bossHpPercentShallow;
    private float bossMaxHp;
    private float bossCurHp;

    private int bossHpNum = 1;
    private float animateInitTimer = 0f;
    private int foregroundWidthMin = 370;

    /// <summary>
    /// Segment colours, picked by segment index modulo three.
    /// </summary>
    public static Color[] spriteColor = new Color[] 
    {
        new Color(1f,27f/255f,0),
        new Color(1f, 197f/255f,0),
        new Color(101f/255f,221f/255f,0)
    };

    /// <summary>
    /// Stops the fill-up and the shallow drain and zeroes the stored percentage; it does not call
    /// ShowBossHp, so the main bar keeps its last drawing.
    /// </summary>
    public void RemoveData()
    {
        animateInitTimer = 0f;
        bossHpPercent = 0f;
        EnableBossHpShallow(false);
    }

    /// <summary>
    /// The body runs once per component lifetime; later InitBossHp calls reuse the captured
    /// geometry.
    /// </summary>
    private void Init()
    {
        if (isInit)
        {
            isInit = false;
            foregroundX = foreground.transform.localPosition.x ;
            foregroundWidth = foreground.width;
            foregroundWidthMin = foreground.minWidth;
            isFillBloodSprite = (foreground.type == UIBasicSprite.Type.Filled);
        }
    }

    //正在关闭
    public void ReadyToHide()
    {
        toHide = true;
    }

    void Update()
    {
        if (animate)
        {
            // The shallow bar only decreases here; once it reaches the real percentage it is
            // snapped to it and hidden.
            bossHpPercentShallow -= SHALLOW_SPEED * Time.deltaTime;
            if (bossHpPercentShallow <= bossHpPercent)
            {
                if (toHide)
                {
                    // After ReadyToHide, the panel deactivates only when a drain finishes at zero
                    // health, so the final drop is shown before it disappears.
                    if (bossHpPercent <= 0)
                    {
                        gameObject.SetActive(false);
                    }
                }
                EnableBossHpShallow(false);
            }
            else
            {
                ShowBossHpShallow();
            }
        }
        if (animateInitTimer > 0)
        {
            animateInitTimer -= Time.deltaTime;
            // The fill-up grows linearly with elapsed time, so 1.5 s into the 3 s fill shows 50%.
            // It stops early once the implied health would exceed current health, snapping to
            // curHp / maxHp.
            bossHpPercent = (BOSS_HP_INIT_DURATION - animateInitTimer) / BOSS_HP_INIT_DURATION;
            float hppp = bossMaxHp * bossHpPercent;
            if (hppp > bossCurHp)
            {
                bossHpPercent = bossCurHp / bossMaxHp;
                animateInitTimer = 0;
            }
            ShowBossHp();
			if (animateInitTimer <= 0)
			{
				animateInitTimer = 0;
				lightEffect.SetActive(false);
			}
			else
			{
                // The light effect follows the right end of the current segment, taken from
                // fillAmount for filled sprites and from width otherwise.
                if (isFillBloodSprite)
				    lightEffect.transform.localPosition = new Vector3(foregroundX + foreground.fillAmount * foregroundWidth, 0, 0);
                else
                    lightEffect.transform.localPosition = new Vector3(foregroundX + foreground.width, 0, 0);
			}
        }
    }

    /// <summary>
    /// Turning the shallow bar off also syncs it to the real percentage, so the next drain starts
    /// from the last value shown.
    /// </summary>
    private void EnableBossHpShallow(bool enable)
    {
        animate = enable;
        if (!enable)
        {
            bossHpPercentShallow = bossHpPercent;
            ShowBossHpShallow();
        }
        foregroundShallow.gameObject.SetActive(enable);
    }

    private void ShowBossHpShallow()
    {
        // Splits the overall percentage into a segment index and the fill within it. With 3
        // segments, 0.5 gives 1.5, so segment 1 is half full. A whole product such as 3 * 1.0 = 3
        // becomes segment 2 full rather than segment 3 empty, and a product of exactly zero is
        // clamped to segment 0.
        float fp = bossHpNum * bossHpPercentShallow;
        int temp = (int)fp;
        fp -= temp;
        if (fp == 0)
        {
            fp = 1;
            temp--;
        }
        if (temp < 0)
            temp = 0;
        foregroundShallow.color = spriteColor[temp % spriteColor.Length];
        foregroundShallow.alpha = 0.5f;
        UpdateSliderWidth(foregroundShallow, fp);
    }

    private void UpdateSliderWidth(UISprite spr, float value)
    {
        if (isFillBloodSprite)
        {
            spr.fillAmount = value;
        }
        else
        {
            // Width-based bars use Sliced drawing only while wider than the minimum width captured
            // in Init; narrower ones use Simple.
            int tempW = (int)(foregroundWidth * value);
            if (tempW <= foregroundWidthMin)
            {
                spr.type = UIBasicSprite.Type.Simple;
            }
            else
            {
                spr.type = UIBasicSprite.Type.Sliced;
            }
            spr.width = tempW;
        }
    }

    private void ShowBossHp()
    {
        float fp = bossHpNum * bossHpPercent;
        int temp = (int)fp;
        fp -= temp;
        if (fp == 0)
        {
            fp = 1;
            temp--;
        }
        // Only a product of exactly zero yields -1, and the main bar is then hidden entirely.
        if (temp < 0)
        {
            foreground.gameObject.SetActive(false);
            temp = 0;
        }
        else
        {
            foreground.gameObject.SetActive(true);
        }
        if (lastNumLabel != null)
            lastNumLabel.text = "x" + (temp + 1);
        foreground.color = spriteColor[temp % spriteColor.Length];

        UpdateSliderWidth(foreground, fp);

        // The back sprite carries the next lower segment's colour, so it shows beneath the current
        // segment as that segment empties; it is hidden on the last segment.
        if (temp > 0)
        {

            foregroundBack.gameObject.SetActive(true);
            foregroundBack.color = spriteColor[(temp - 1) % spriteColor.Length];
        }
        else
        {

            foregroundBack.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// hpPer1 becomes the overall percentage the bars split. A value below the shallow bar starts a
    /// drain; otherwise the shallow bar jumps straight to it.
    /// </summary>
    public void SetBossHp(ActorInfo info)
    {
        bossCurHp = info.curHp;
        bossMaxHp = info.maxHp;
        bossHpPercent = info.hpPer1;
        ShowBossHp();
        if (bossHpPercentShallow <= bossHpPercent)
        {
            EnableBossHpShallow(false);
        }
        else if (bossHpPercentShallow > bossHpPercent)
        {
            EnableBossHpShallow(true);
        }
    }

    /// <summary>
    /// Init runs only from here, so until this is called the bars use the inspector width and are
    /// treated as not filled. This resets the shallow bar to zero and starts the fill-up from an
    /// empty main bar.
    /// </summary>
    public void InitBossHp(int maxHp, int num, string name, int iconId)
    {
        Init();
        toHide = false;
        bossCurHp = bossMaxHp = maxHp;
        bossHpNum = num;
        bossHpPercentShallow = 0;
        EnableBossHpShallow(false);
        if (lastNumLabel != null)
            lastNumLabel.text = "x" + 1;
        bossName.text = StormLocalization.Get(name);
        bossIcon.SetImage(iconId);
        animateInitTimer = BOSS_HP_INIT_DURATION;

        UpdateSliderWidth(foreground, 0);
        lightEffect.SetActive(true);
    }
}
