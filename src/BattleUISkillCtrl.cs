/*
 * Drives one hero's active-skill button. Each frame it recomputes castState: first from the hero's
 * condition and mana, then from cooldown. It uses that state to show the disable overlay,
 * countdown, cooldown fill and a pulsing ready glow. Dragging from the button over the scene
 * background draws a target circle at the ground point, and releasing casts through InputManager.
 * The static fields are shared by all buttons, so only one button is selected or dragged at a
 * time.
 */
using UnityEngine;

public class BattleUISkillCtrl : MonoBehaviour
{
    /// <summary>
    /// castState values. UpdateSkillCanCast checks them in the order die, dizzy, silence, no mana,
    /// which sets their priority.
    /// </summary>
    public const int CAST_STATE_NOSKILL = 0;
    public const int CAST_STATE_OK = 1;
    public const int CAST_STATE_CD = 2;
    public const int CAST_STATE_DIE = 3;
    public const int CAST_STATE_DIZZ = 4;
    public const int CAST_STATE_SILENCE = 5;
    public const int CAST_STATE_NO_MANA = 6;

    public const int ICON_ROUND_ID_DIFF = 0x2710;   // 取圆形头像与一般头像的差值，服务器配成这样

    /// <summary>
    /// Shared by every button. Reset clears all three, and any button's OnDestroy calls it.
    /// </summary>
    static public BattleUISkillCtrl selectedSkillCtrl = null;
    static public GameObject dragGo = null;
    static public UILabel labelTip = null;
    /// <summary>
    /// A single static drag position works because dragGo lets only one button drag at a time.
    /// </summary>
    static private Vector2 touchPosition = Vector2.zero;
    /// <summary>
    /// Computed once, by the first button that creates the glow, then reused by every button.
    /// </summary>
    static private float effectCDSize = 0;

    public int roleId;
    public int heroId;
    public SkillAIBase skillAIHero;
    public UIImageCtrl imageIcon;
    public UILabel labelName;
    public UISprite spriteCooldown;
    public GameObject spriteSelect;
    public GameObject spriteDisableGo;
    public GameObject labelDisableGo;
    private UILabel labelDisable;
    public UITexture texEffect;
    public GameObject prefabEffectCD;
    private ParticleSystem effectCD;
    public int castRadius;
    private HeroAI myHero;
    private string skillName;
    private int circleKey;
    /// <summary>
    /// The touch that started the drag. It is set to -1 when selection is cleared.
    /// </summary>
    private int dragTouchId;
    private bool isHealSkill;
    public int castState = 0;

    private void OnDestroy()
    {
        dragTouchId = -1;
        heroId = 0;
        skillAIHero = null;
        Reset();
    }

    public static void Reset()
    {
        selectedSkillCtrl = null;
        dragGo = null;
        labelTip = null;
    }

    public void InitSkillCtrl(int heroId)
    {
        // Only stores the id; the button is set up by the SkillAIHero overload.
        this.heroId = heroId;
    }

    public void InitSkillCtrl(SkillAIHero skillAI)
    {
        skillAIHero = skillAI;

        // A missing skill hides the button and clears the shared selection, even when it belonged
        // to another button.
        if (skillAI == null || skillAI.skill1 == null)
        {
            gameObject.SetActive(false);
            selectedSkillCtrl = null;
            roleId = 0;
            myHero = null;
            castState = 0;
            if (texEffect != null)
                texEffect.gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
            SelectSkill(false);
            roleId = skillAI.myActor.actorInfo.myId;
            myHero = skillAI.myActor as HeroAI;

            labelName.text = skillName = StormLocalization.Get(skillAIHero.skill1.skillTemp.nameId);
            imageIcon.SetImage(myHero.heroTemp.piture);
            spriteCooldown.fillAmount = 1;

            // A positive SkillDamage marks a damage skill, anything else a heal. Without a first
            // effect, isHealSkill and castRadius keep their previous values.
            if (skillAIHero.skill1.skillEffectAI1 != null)
            {
                if (skillAIHero.skill1.SkillDamage() > 0)
                    isHealSkill = false;
                else
                    isHealSkill = true;
                castRadius = skillAIHero.skill1.skillEffectAI1.skillTargetTemp.castRadius;
            }

            castState = CAST_STATE_OK;
        }

        spriteCooldown.gameObject.SetActive(false);
        spriteSelect.SetActive(false);
        spriteDisableGo.SetActive(false);
        labelDisableGo.SetActive(false);
        // labelDisable is only assigned here, so this overload must run before Update or
        // DisableSkill touches it.
        labelDisable = labelDisableGo.GetComponent<UILabel>();
    }

/// <summary>
/// 第一次转CD时添加发光特效
/// </summary>
    private void CreateEffectCD()
    {
        GameObject obj = Instantiate(prefabEffectCD) as GameObject;
        obj.transform.parent = transform;
        obj.transform.localPosition = Vector3.zero;
        effectCD = obj.GetComponent<ParticleSystem>();
        ParticleSize scale = obj.AddComponent<ParticleSize>();

        // Sizes the particles from world scale and UI height, e.g. lossyScale.y 0.0025 and
        // manualHeight 800 give 2 / 2 = 1.
        if (effectCDSize == 0)
            effectCDSize = 2.0f / (transform.lossyScale.y * UIRoot.list[0].manualHeight);
        scale.Resize(effectCDSize, false);
        ParticleLayerControl layer = obj.AddComponent<ParticleLayerControl>();
        layer.renderQueue = 2;
        layer.dependRenderObj = spriteCooldown;
    }

    public void ShowEffectCD()
    {
        // The glow only plays once the cooldown is full. Stop then Play, both with children,
        // restarts it from the beginning.
        if (skillAIHero == null || skillAIHero.skill1 == null || skillAIHero.skill1.activeSkillCDPercent < 1)
            return;
        if (effectCD == null)
            CreateEffectCD();
        effectCD.Stop(true);
        effectCD.Play(true);
    }

    public void ClearCurState()
    {
        if (selectedSkillCtrl != null)
        {
            selectedSkillCtrl.spriteSelect.SetActive(false);
            selectedSkillCtrl = null;
        }
    }

    private void Update()
    {
        if (skillAIHero != null)
        {
            // The state is reset to OK each frame. The can-cast check may lower it, and the
            // cooldown check then reads that result, so this order matters.
            castState = CAST_STATE_OK;
            UpdateSkillCanCast();       // 每帧刷新技能是否可用
            UpdateSkillCoolDown();      // 每帧刷新冷却

            if (texEffect != null)
            {
                if (castState == CAST_STATE_OK)
                {
                    if (!texEffect.gameObject.activeSelf)
                        texEffect.gameObject.SetActive(true);
                    // Makes a triangle pulse over 80 frames: frameCount%80 − 40 runs from −40 to
                    // 39, and after /40 and abs, frame 0 gives 1, frame 20 gives 0.5 and frame 40
                    // gives 0. Multiplying white also scales alpha.
                    float v = Time.frameCount % 80 - 40;
                    v /= 40.0f;
                    if (v < 0)
                        v = -v;
                    texEffect.color = Color.white * v;
                }
                else
                {
                    if (texEffect.gameObject.activeSelf)
                        texEffect.gameObject.SetActive(false);
                }

            }
        }
    }

    /// <summary>
    /// 更新按钮显示
    /// </summary>
    /// <returns>false为冷却中</returns>
    public bool UpdateSkillCoolDown()
    {
        // A percent of 1 or more means ready. The glow and hiding only happen on the frame the
        // cooldown sprite is still shown, i.e. when cooldown just ended.
        if (skillAIHero.skill1.activeSkillCDPercent >= 1)
        {
            if (spriteCooldown.gameObject.activeInHierarchy)
            {
                ShowEffectCD();
                spriteCooldown.gameObject.SetActive(false);
                if (castState == CAST_STATE_OK || castState == CAST_STATE_NO_MANA)
                {
                    labelDisableGo.SetActive(false);
                }
            }
            return true;
        }
        else
        {
            // 转CD中,关闭选中
            if (castState == CAST_STATE_OK)
                castState = CAST_STATE_CD;
            if (!spriteCooldown.gameObject.activeInHierarchy)
            {
                spriteCooldown.gameObject.SetActive(true);
                // Selection is cleared only on the first cooldown frame, when the sprite is
                // switched on.
                ClearCurState();
            }
            spriteCooldown.fillAmount = skillAIHero.skill1.activeSkillCDPercent;
            if (castState == CAST_STATE_CD || castState == CAST_STATE_NO_MANA)
            {
                // Shows whole seconds left rounded up by truncating and adding 1, so 2.3 shows 3
                // and 0.1 shows 1.
                labelDisable.text = ((int)skillAIHero.skill1.CDTime + 1).ToString();
                labelDisableGo.SetActive(true);
            }
        }

        return false;
    }

    // 刷新是否可放技能
    public void UpdateSkillCanCast()
    {
        // An invisible hero is treated like one without enough mana.
        if (!myHero.IsAlive())
            DisableSkill(CAST_STATE_DIE, "pve_die");
        else if (myHero.isDizziness > 0)
            DisableSkill(CAST_STATE_DIZZ, "pve_dizziness");
        else if (myHero.isSilence > 0)
            DisableSkill(CAST_STATE_SILENCE, "pve_silence");
        else if (skillAIHero.skill1.consumeMana > LevelManagerBattle.CurrentMana() || myHero.isInvisible > 0)
            DisableSkill(CAST_STATE_NO_MANA, null);
        else if (spriteDisableGo.activeInHierarchy)
        {
            // When castable again, the overlay and label are hidden and the state stays OK.
            spriteDisableGo.SetActive(false);
            labelDisableGo.SetActive(false);
            return;
        }
    }

    public void DisableSkill(int newState, string text)
    {
        // From Update the state was just reset to OK, so this always holds there, and the overlay
        // and label are set every frame.
        if (castState != newState || !spriteDisableGo.activeInHierarchy)
        {
            castState = newState;
            // A null text hides the label, so no-mana shows only the overlay.
            if (text != null)
            {
                labelDisable.text = StormLocalization.Get(text);
                labelDisableGo.SetActive(true);
            } 
            else
                labelDisableGo.SetActive(false);
            spriteDisableGo.SetActive(true);
        }
    }

    public void SelectSkill(bool sel)
    {
        if (sel)
        {
            // The previously selected button's highlight is switched off before this one takes
            // over.
            if (selectedSkillCtrl != null)
                selectedSkillCtrl.spriteSelect.SetActive(false);
            selectedSkillCtrl = this;
            selectedSkillCtrl.spriteSelect.SetActive(true);
            if (labelTip != null)
            {
                // The tooltip fills the localized format with the quality-coloured name, mana
                // cost, skill tip and cooldown truncated to whole seconds.
                labelTip.text = string.Format(StormLocalization.Get("ID_SkillTip"), MUtils.GetHeroQualityColor(myHero.heroTemp.grade) + skillName, skillAIHero.skill1.consumeMana, skillAIHero.skill1.SkillTip(), (int)skillAIHero.skill1.skillCooldown);
                labelTip.gameObject.SetActive(true);
            }
        }
        else
        {
            // Deselecting clears the shared selection whether or not it was this button. It also
            // hides the circle and ends any drag.
            selectedSkillCtrl = null;
            spriteSelect.SetActive(false);
            if (labelTip != null)
                labelTip.gameObject.SetActive(false);
            DrawCircle.HideSkillCircle();
            dragGo = null;
            dragTouchId = -1;
        }
    }

    public void OnClick()
    {
        // A roleId of 0 means no skill is bound. Clicking toggles between selecting this button
        // and clearing selection.
        if (roleId > 0)
            SelectSkill(selectedSkillCtrl != this);
    }

    public void PressSkill(Vector2 touchPos)
    {
        touchPosition = touchPos;
    }

    public void DragSkill(Vector2 deleta)
    {
        // Deltas accumulate onto the press position to track the finger. The circle shows only
        // while the touch is over the background object.
        touchPosition += deleta;
        if (UICamera.currentTouch.current == UIScreenBackgroundMessage.backgroundGo)
            DrawCircleInscene();
        else
            DrawCircle.HideSkillCircle();
    }

    public void PlaySkill()
    {
        // Records whether InputManager accepted the cast, then deselection ends the drag.
        if (InputManager.PlayHeroSkill(skillAIHero))
            WaveRecord.CastSkill(true, true);
        else
            WaveRecord.CastSkill(true, false);
        SelectSkill(false);
    }

#region Button Event

    void OnDragStart()
    {
        // A drag starts only when no other button owns it. It also needs a bound skill and battle
        // permission to cast.
        if (dragGo == null || dragGo == gameObject)
        {
            if (roleId > 0 && LevelManagerBattle.CanCastSkill())
            {
                SelectSkill(true);
                dragGo = gameObject;
                dragTouchId = UICamera.currentTouchID;
                PressSkill(UICamera.currentTouch.pos);
            }
        }
    }

    void OnDrag(Vector2 delta)
    {
        // Events from another button or another touch are ignored, so a second finger cannot steer
        // or end this drag.
        if (dragGo != gameObject || dragTouchId != UICamera.currentTouchID)
            return;
        DragSkill(delta);
    }

    void OnDragEnd()
    {
        if (dragGo != gameObject || dragTouchId != UICamera.currentTouchID)
            return;
        PlaySkill();
    }

#endregion

    public void DrawCircleInscene()
    {
        if (InputManager.RaycastGround(touchPosition))
        {
            bool success = PathfindingCenter.IsPointInRoadArea(InputManager.clickedGroundPos);
            ECircleType circleType = ECircleType.HealRange;
            // A heal skill always shows the heal circle. A damage skill shows the allowed circle
            // on road areas and the forbidden one elsewhere.
            if (isHealSkill)
                circleType = ECircleType.HealRange;
            else if (success)
                circleType = ECircleType.SkillRange;
            else
                circleType = ECircleType.SkillRangeForbid;
            // The circle is drawn only when a level instance exists to host it.
            if (LevelInfo.GetInstance() != null)
                DrawCircle.DrawSkillCircle(LevelInfo.GetInstance().dynamicRoot, castRadius, InputManager.clickedGroundPos, circleType);
        }
    }
}
