/*
 * Shows pooled floating combat text such as damage, heals, dodges, crits, parries, resources and
 * scores. Each public Show method picks a type, a name, a text, a colour and an optional size,
 * then hands them to ShowFontTip. ShowFontTip takes a tip from GetNumTipObject, which reuses an
 * inactive tip or creates one. It then links the tip to an earlier overlapping active tip through
 * ArrangeTipsPosition. The pool list keeps the most recently handed-out tip last, which the
 * arranging relies on. Awake publishes the static instance and runs BattleTip's static setup.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleTipsMgr : MonoBehaviour
{
    /// <summary>
    /// A size of 0 passed to ShowFontTip means "pick PVE_SIZE or PVP_SIZE by battle type"; these
    /// constants are explicit overrides.
    /// </summary>
    public const float INTERRUPT_SIZE = 1.0f;
    public const float PVP_SIZE = 0.9f;
    public const float PVE_SIZE = 0.6f;
    public const float PVE_RES_SIZE = 0.5f;
    public const float PVE_SCORE_SIZE = 1.0f;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy. A second manager's Awake overwrites it.
    /// </summary>
    public static BattleTipsMgr instance = null;

    /// <summary>
    /// When no prefab is assigned, tips are built as bare GameObjects with a BattleTip component.
    /// </summary>
    public GameObject tipPrefab;

    public UIFont fontN;
    public UIFont fontWhite;
    public Font fontSystem;

    /// <summary>
    /// Counts created tips, so the first tip gets index 1. Reused tips keep the index they were
    /// created with.
    /// </summary>
    private int tipIndex = 0;

    /// <summary>
    /// The pool: an inactive GameObject marks a free entry, and handed-out tips are moved to the
    /// end.
    /// </summary>
    private List<BattleTip> tipList = new List<BattleTip>();

    /// <summary>
    /// Channel values are divided by 255 because Unity's Color takes 0–1 components.
    /// </summary>
    public static Color colorWhite = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);
    public static Color colorRed = new Color(255.0f / 255.0f, 42.0f / 255.0f, 42.0f / 255.0f, 255.0f / 255.0f);
    public static Color colorYellow = new Color(255.0f / 255.0f, 211.0f / 255.0f, 35.0f / 255.0f, 255.0f / 255.0f);
    public static Color colorGreen = new Color(102.0f / 255.0f, 255.0f / 255.0f, 42.0f / 255.0f, 255.0f / 255.0f);

    void Awake()
    {
        instance = this;
        BattleTip.Init();
    }

    void OnDestroy()
    {
        // Only the list is emptied here; the tip objects themselves are not destroyed by this
        // call.
        ClearNumTipObjects();
        instance = null;
    }

    public void ShowCastInterrupt(Vector3 p_pos)
    {
        ShowFontTip(p_pos, battleTipsType.CastInterrupt, "Cast+", "s", colorWhite, INTERRUPT_SIZE);
    }

    public GameObject ShowRebornTime(Vector3 p_pos, int rebornTime, GameObject tipGo)
    {
        // Callers pass back the object returned earlier to update the same countdown tip instead
        // of taking a new one.
        if (tipGo == null)
            tipGo = GetNumTipObject().gameObject;
        BattleTip tip = tipGo.GetComponent<BattleTip>();
        tipGo.name = "grave " + rebornTime;
        tip.ShowTips(p_pos, battleTipsType.Grave, rebornTime.ToString(), fontN, colorWhite, INTERRUPT_SIZE);
        // This tip is not pushed by others and skips ArrangeTipsPosition.
        tip.canPush = false;
        return tipGo;
    }

    public void HideRebornTime(GameObject tipGo)
    {
        // Deactivating is enough to return it to the pool, since GetNumTipObject treats inactive
        // tips as free.
        tipGo.SetActive(false);
    }

    public void ShowDamage(Vector3 p_pos, long damageNum)
    {
        // Damage is red in PvP and white otherwise.
        if (Main.IsInPvpBattle())
            ShowFontTip(p_pos, battleTipsType.Damage, "Damage+", damageNum.ToString(), colorRed);
        else
            ShowFontTip(p_pos, battleTipsType.Damage, "Damage+", damageNum.ToString(), colorWhite);

    }

    public void ShowDamageSkill(Vector3 p_pos, long damageNum)
    {
        if (Main.IsInPvpBattle())
            ShowFontTip(p_pos, battleTipsType.Damage, "Skill+", damageNum.ToString(), colorRed);
        else
            ShowFontTip(p_pos, battleTipsType.Damage, "Skill+", damageNum.ToString(), colorYellow);
    }

    public void ShowCure(Vector3 p_pos, long damageNum)
    {
        ShowFontTip(p_pos, battleTipsType.Cure, "Cure+", "+" + damageNum.ToString(), colorGreen);
    }

    public void ShowDodge(Vector3 p_pos)
    {
        ShowFontTip(p_pos, battleTipsType.Dodge, "Dodge+", "d", colorWhite);
    }

    public void ShowCrit(Vector3 p_pos, long damageNum)
    {
        string critText;
        // A positive showDamageType appends the number, e.g. "c1200"; otherwise only the letter is
        // shown.
        if (BattleTip.showDamageType > 0)
            critText = "c" + damageNum;
        else
            critText = "c";
        ShowFontTip(p_pos, battleTipsType.Crit, "Crit+", critText, colorYellow);
    }

    public void ShowCritSkill(Vector3 p_pos, long damageNum = 0)
    {
        string critText;
        if (BattleTip.showDamageType > 0)
            critText = "c" + damageNum;
        else
            critText = "c";
        ShowFontTip(p_pos, battleTipsType.Crit, "Crit+", critText, colorYellow);
    }

    public void ShowParry(Vector3 p_pos, long damageNum)
    {
        string parryText;
        if (BattleTip.showDamageType > 0)
            parryText = "p" + damageNum;
        else
            parryText = "p";
        ShowFontTip(p_pos, battleTipsType.Block, "Parry+", parryText, colorWhite);
    }

    public void ShowParrySkill(Vector3 p_pos, long damageNum, bool isPVP = false)
    {
        string parryText;
        if (BattleTip.showDamageType > 0)
            parryText = "p" + damageNum;
        else
            parryText = "p";
        ShowFontTip(p_pos, battleTipsType.Block, "Parry+", parryText, colorWhite);
    }

    public void ShowResource(Vector3 p_pos, int value)
    {
        // A value of 0 takes the else branch and shows "y0" under the name "Res-". A value of -3
        // gives "y-3", because ToString supplies the minus sign.
        if (value > 0)
            ShowFontTip(p_pos, battleTipsType.Res, "Res+", "y+" + value.ToString(), colorWhite, PVE_RES_SIZE);
        else
            ShowFontTip(p_pos, battleTipsType.Res, "Res-", "y" + value.ToString(), colorWhite, PVE_RES_SIZE);
    }

    public void ShowScore(Vector3 p_pos, int value)
    {
        // Zero is shown as "0" in red under "Score-".
        if (value > 0)
            ShowFontTip(p_pos, battleTipsType.Score, "Score+", "+" + value.ToString(), colorGreen, PVE_SCORE_SIZE);
        else
            ShowFontTip(p_pos, battleTipsType.Score, "Score-", value.ToString(), colorRed, PVE_SCORE_SIZE);
    }

    private void ShowFontTip(Vector3 p_pos, battleTipsType type, string name, string damage, Color color, float size = 0)
    {
        BattleTip tip = GetNumTipObject();
        tip.name = name + damage;
        // A size of 0 means "not given", and the battle mode decides between PVE_SIZE and
        // PVP_SIZE.
        if (size == 0)
            size = Main.IsInPveBattle() ? PVE_SIZE : PVP_SIZE;
        tip.ShowTips(p_pos, type, damage, fontWhite, color, size);
        tip.canPush = true;
        // This must come after GetNumTipObject, which puts this tip at the end of the list.
        ArrangeTipsPosition(tip);
    }

    public void PrintErrorTips(BattleTip tip)
    {
        string tipStr = "PushTipError: ";
        // Walks active tips from newest to oldest. It stars the given tip and lets each append its
        // own text, then logs the result as one error.
        for (int i = tipList.Count - 1; i >= 0; i--)
        {
            if (tipList[i].gameObject.activeSelf == false)
                continue;
            if (tip == tipList[i])
                tipStr += "*";
            tipStr = tipList[i].PushErrorString(tipStr);
        }
        Debug.LogError(tipStr);
    }

    // 调整伤害数字的位置
    public void ArrangeTipsPosition(BattleTip newTip)
    {
        // Starts at Count-2 because the new tip is the last element. Going backward, the newest
        // active tip in push range becomes its predecessor, and the search stops there.
        for (int i = tipList.Count - 2; i >= 0; i--)
        {
            if (tipList[i].gameObject.activeSelf == false)
                continue;
            if (tipList[i].InPushRange(newTip))
            {
                newTip.SetTipPrev(tipList[i]);
                break;
            }
        }
    }

    public void HideNumTipObjects()
    {
        for (int i = 0; i < tipList.Count; i++)
        {
            // FlowEnd is called on every pooled tip, inactive ones included.
            tipList[i].FlowEnd();
        }
    }

    public BattleTip GetNumTipObject()
    {
        for (int i = 0; i < this.tipList.Count; i++)
        {
            // The first free tip is moved to the end so list order follows handout order. It is
            // returned as is, still inactive.
            if (this.tipList[i].gameObject.activeSelf == false)
            {
                // Move to the end of the list
                BattleTip obj = this.tipList[i];
                this.tipList.RemoveAt(i);
                this.tipList.Add(obj);
                return obj;
            }
        }

        // With no free tip, the pool grows by one.
        return this.CreateNumTipObject();
    }

    public BattleTip CreateNumTipObject()
    {
        GameObject go;
        BattleTip tip;
        if (tipPrefab == null)
        {
            go = new GameObject();
            tip = go.AddComponent<BattleTip>();
            // A built tip takes the manager's layer; a prefab keeps its own.
            go.layer = this.gameObject.layer;
        }
        else
        {
            // instantiate
            go = Instantiate(tipPrefab) as GameObject;
            tip = go.GetComponent<BattleTip>();
        }

        this.tipIndex++;
        tip.tipIndex = tipIndex;
        // Tips are parented under the manager with their local scale and position reset.
        go.transform.parent = this.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;

        this.tipList.Add(tip);
        return tip;
    }

    public void ClearNumTipObjects()
    {
        // Clearing only drops the references, so later requests create new tips instead of reusing
        // these. UnloadUnusedAssets then asks Unity to free unreferenced assets.
        this.tipList.Clear();
        Resources.UnloadUnusedAssets();
    }
}
