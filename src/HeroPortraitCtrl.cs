/*
 * Drives a hero portrait widget whose parts are all optional. Every SetPortrait overload resolves
 * a hero template and ends in the picture/type/grade overload, which fills the icon or photo, the
 * quality frame and the type icon, and clears the grey tint; the other overloads add name, stars
 * and power. SetStar updates a newer star controller and a legacy star sprite, and for high star
 * counts Update cycles the legacy sprite through a colour loop. Clicks are forwarded by
 * SendMessage, and press and drag events go to an enclosing scroll view so the portrait can be
 * dragged inside a list.
 */
using UnityEngine;

/// <summary>
/// 英雄肖像
/// 为保持类型一致性，挂在对象上的 UISprite 组件 用 bgImage 变量来引用
/// </summary>
public class HeroPortraitCtrl : MonoBehaviour
{
    public UIImageCtrl  heroIcon;       //英雄图片
    public UITextureCtrl heroPhoto;     //英雄照片
    public UISprite     bgImage;        //头像背景框图片
    public UISprite     heroType;       //英雄类型图片
    public UILabel      heroName;       //英雄名称
    public HeroStarQualityCtrl starsCtrl; //英雄星级显示控制器
    public UISprite     heroStars;      //英雄星级
    public UILabel      heroPower;      //英雄战力
    public GameObject   msgReceiver;    //消息接收者
    public HeroData     heroData;       //英雄数据（只用英雄列表里的英雄）

    public object[] userData;           //用户数据

    bool playStarColorAnim = false;
    float satrColorAnimTimer = 0;
    int curStarColor = 0;

    //可拖拽
    public UIScrollView topScrollView; //顶级滚动视图
    /// <summary>
    /// Type digit saved by the last SetPortrait, used for OnTypeClick's tips.
    /// </summary>
    int heroTypeValue;

    /// <summary>
    /// 默认灰框
    /// </summary>
    public void SetDefault()
    {
        // Only the frame, type icon, icon, name, legacy stars and power are touched; heroPhoto and
        // starsCtrl keep their current state.
        if (bgImage != null)
        {
            bgImage.gameObject.SetActive(true);
            bgImage.spriteName = MUtils.GetQualityBgName((int)EmHeroQuality.hq0);
        }
        if (heroType != null)
        {
            heroType.gameObject.SetActive(false);
        }
        if (heroIcon != null)
        {
            heroIcon.gameObject.SetActive(false);
        }

        if (heroName != null)
        {
            heroName.gameObject.SetActive(false);
        }

        if (heroStars != null)
        {
            heroStars.gameObject.SetActive(false);
        }

        if (heroPower != null)
        {
            heroPower.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 设置肖像
    /// </summary>
    /// <param name="heroId">英雄ID</param>
    /// <param name="stars">英雄星级</param>
    /// <param name="name">英雄名字</param>
    /// <param name="power">英雄战力</param>
    public void SetPortrait(int heroId, int stars, string name, long power)
    {
        HeroTemplateVO vo = HeroTemplateVODataCenter.GetTemplateVO(heroId);

        if (vo == null)
        {   //id错误或无效
            // Unknown IDs leave the portrait unchanged.
            return;
        }
        // The template name is suppressed here because the caller's name is written below instead.
        SetPortrait(vo, false, 0);
        SetStar(stars, vo.grade);

        if (heroPower != null)
        {
            heroPower.gameObject.SetActive(true);
            // -1 shows a placeholder instead of a value.
            if (power == -1)
                heroPower.text = "???????";
            else
                heroPower.text = "战力 " + power.ToString();    //刷新战力
        }
        if (heroName != null)
        {
            heroName.gameObject.SetActive(true);
            heroName.text = MUtils.GetHeroQualityColor(vo.grade) + name + "[-]";    //刷新名字
        }
    }

    public void SetPortrait(int heroId, int stars, string name)
    {
        HeroTemplateVO vo = HeroTemplateVODataCenter.GetTemplateVO(heroId);

        if (vo == null)
        {   //id错误或无效
            return;
        }
        SetPortrait(vo, false, 0);
        SetStar(stars, vo.grade);

        if (heroName != null)
        {
            heroName.gameObject.SetActive(true);
            heroName.text = MUtils.GetHeroQualityColor(vo.grade) + name + "[-]";    //刷新名字
        }
    }
    public void SetPortrait(int heroId, int stars)
    {
        HeroTemplateVO vo = HeroTemplateVODataCenter.GetTemplateVO(heroId);

        if (vo == null)
        {   //id错误或无效
            return;
        }
        // Unlike the overloads that take a name, this one shows the template's localized name.
        SetPortrait(vo, true, 0);
        SetStar(stars, vo.grade);
    }
    /// <summary>
    /// 设置肖像
    /// </summary>
    /// <param name="temp">英雄模板</param>
    /// <param name="heroData">英雄数据</param>
    public void SetPortrait(HeroTemplateVO temp, HeroAttributeBean heroData)
    {
        // Without attribute data, stars and power fall back to 0.
        if (heroData != null) 
            SetPortrait(temp, (int)heroData.traitLv, heroData.fightPower, (int)heroData.stepLv);
        else
            SetPortrait(temp, 0, 0);
    }

    public void SetPortrait(HeroTemplateVO temp, int stars, long power = 0, int advanceLv = 0)
    {
        SetPortrait(temp, true, advanceLv);
        SetStar(stars, temp.grade);

        if (heroPower != null)
        {
            heroPower.gameObject.SetActive(true);
            if (power == -1)
                heroPower.text = "???????";
            else
                heroPower.text = power.ToString();
        }
    }

    public void SetPortrait(HeroTemplateVO temp, bool showName, int advanceLv)
    {
        // The picture ID stays 0 when there is neither an icon nor a photo.
        int pictureId = 0;
        if (heroIcon != null || heroPhoto != null)
        {
            pictureId = temp.piture;
        }

        
        SetPortrait(pictureId, temp.heroType, temp.grade, temp.reincarnation == 1);

        if (heroName != null)
        {
            // The name shows only when requested and the template has a name key; a positive
            // advance level adds a '+' suffix.
            if (showName && heroName != null && !string.IsNullOrEmpty(temp.nameType))
            {
                heroName.gameObject.SetActive(true);
                if(advanceLv > 0)
                    heroName.text = MUtils.GetHeroQualityColor(temp.grade) + StormLocalization.Get(temp.nameType) + "+ " + advanceLv + "[-]";
                else
                    heroName.text = MUtils.GetHeroQualityColor(temp.grade) + StormLocalization.Get(temp.nameType) + "[-]";
            }
            else
            {
                heroName.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Indexed by star count; SetStar reads it only for positive counts, so valid counts are 1 to
    /// 7.
    /// </summary>
    static string[] starSprteNames = new string[]
    { 
        string.Empty, "star_01", "star_02", "star_03", "star_04", 
        "star_05", "star_06", "star_07" 
    };

    /// <summary>
    /// Six colours make five transitions; the last colour equals the first, so the loop closes
    /// without a jump.
    /// </summary>
    static Color[] starColors = new Color[]
    {
        new Color(1,0.870588f,0), 
        new Color(1,0.807843f,0.501961f), 
        new Color(0.988235f,0.619608f,0.439216f),
        new Color(0.984314f, 0.552941f , 1f) ,
        new Color(0.815686f,0.631372f,0.960784f),  
        new Color(1,0.870588f,0)
    };
    /// <summary>
    /// Seconds per transition, one entry for each step from starColors[i] to starColors[i + 1].
    /// </summary>
    static float[] colorTimes = new float[] { 0.2f, 0.2f, 0.2f, 0.2f, 0.2f };

    public void SetStar(int stars, int grade = 1)
    {
        //新的星级显示
        if (starsCtrl != null)
        {
            // The new controller also receives the growth limit for the grade.
            starsCtrl.SetStar(stars, HeroDataCenter.GetGrowupLimit(grade));
        }

        //老的星级显示
        if (heroStars != null)
        {

            heroStars.gameObject.SetActive(stars > 0);
            if (stars > 0)
            {
                heroStars.spriteName = starSprteNames[stars];
                heroStars.MakePixelPerfect();
                // Each call restarts the colour loop from the first colour; lower counts stop it
                // and leave the sprite at its current colour.
                playStarColorAnim = (stars >= (int)EmHeroQuality.hq7);
                satrColorAnimTimer = 0;
                curStarColor = 0;
            }
        }
    }

    /// <summary>
    /// 设置肖像
    /// </summary>
    /// <param name="pictureId">英雄肖像图片</param>
    /// <param name="type">英雄类型图片</param>
    public void SetPortrait(int pictureId, int type,int grade, bool showGoldMark)
    {
        if (heroIcon != null)
        {   //英雄图标

            heroIcon.gameObject.SetActive(true);
            heroIcon.SetImage(pictureId);
        }
        else if (heroPhoto != null)
        {   //英雄照片
            heroPhoto.gameObject.SetActive(true);
            heroPhoto.SetTexture(pictureId);
        }
        
        if (bgImage != null)
        {//头像背景框图片
            bgImage.gameObject.SetActive(true);
            bgImage.spriteName = MUtils.GetQualityBgName(grade, showGoldMark);
        }
        if (heroType != null)
        {//英雄类型图片
            heroType.gameObject.SetActive(true);
            // Only the last digit of the type is kept; for example, 1003 becomes 3.
            heroType.spriteName = MUtils.GetHeroTypeIconName(type % 10);   //去千位，留个位号
        }

        heroTypeValue = type % 10;
        // Every portrait update clears any grey tint set earlier.
        SetGrey(false);
    }

    /// <summary>
    /// 使头像灰度化
    /// </summary>
    /// <param name="grey">是否灰度化</param>
    public void SetGrey(bool grey)
    {
        Color color = grey ? Color.grey : Color.white;
        if (heroIcon != null && heroIcon.uiSprite != null)
        {
            heroIcon.uiSprite.color = color;
        }
        if (bgImage != null)
        {
            bgImage.color = color;
        }
    }

    void Update()
    {
        if (!playStarColorAnim)
        {
            return;
        }

        satrColorAnimTimer += Time.deltaTime;

        // Example: at curStarColor 2 and 0.1 s, the colour is halfway between starColors[2] and
        // starColors[3]; at 0.2 s it jumps to starColors[3] and the index advances.
        float timeLimit = colorTimes[curStarColor];
        if (satrColorAnimTimer >= timeLimit)
        {
            this.heroStars.color = starColors[curStarColor + 1];
            curStarColor++;
            satrColorAnimTimer = 0;
            // After the fifth transition the index wraps to 0, which keeps
            // colorTimes[curStarColor] and starColors[curStarColor + 1] in range.
            if (curStarColor == (starColors.Length - 1))
            {
                curStarColor = 0;
            }
        }
        else
        {
            this.heroStars.color = Color.Lerp(starColors[curStarColor], starColors[curStarColor + 1], satrColorAnimTimer / timeLimit);
        }

    }

    public string functionName = string.Empty;
    public void OnClick()
    {
        if (msgReceiver != null && !string.IsNullOrEmpty(functionName))
        {
            // The receiver's method named by functionName gets this portrait as its argument.
            msgReceiver.SendMessage(functionName, this);
        }
    }

    public void OnTypeClick()
    {
        string typeName = MUtils.GetHeroTypeName(heroTypeValue);
        string typeContent = MUtils.GetHeroTypeContent(heroTypeValue);
        // The type tip reuses the global item-detail panel, anchored to the type icon.
        UIItemDetailTipsPanel tipsPanel = UIPanelManagerGlobal.instance.OpenPanel("Global/ItemDetailTipsPanel") as UIItemDetailTipsPanel;
        tipsPanel.SetContent(typeName, typeContent, heroType.transform);
    }
    /// <summary>
    /// 用于可拖拽ScrollView的事件处理
    /// </summary>
    /// <param name="pressed"></param>
    void OnPress(bool pressed)
    {
        if (topScrollView == null)//先查找自己的父控件
        {
            // The first view found is the nearest enclosing one; the search restarts from its
            // parent, so events go to the next view outwards, and the result is cached in
            // topScrollView.
            UIScrollView topmostScrollView = NGUITools.FindInParents<UIScrollView>(transform);
            if (topmostScrollView != null)
            {
                topScrollView = NGUITools.FindInParents<UIScrollView>(topmostScrollView.transform.parent);//再重父控件的父控件中查找
            }
        }

        if (topScrollView && enabled && NGUITools.GetActive(gameObject))
            topScrollView.Press(pressed);
    }

    /// <summary>
    /// 用于可拖拽ScrollView的事件处理
    /// </summary>
    /// <param name="delta"></param>
    void OnDrag(Vector2 delta)
    {
        // Drag is forwarded without the enabled check that presses use.
        if (topScrollView && NGUITools.GetActive(this))
            topScrollView.Drag(delta);
    }
}
