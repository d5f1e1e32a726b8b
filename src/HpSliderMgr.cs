/*
 * Hands out screen bars that follow game objects, keeping at most one health bar and one cast bar
 * per owner in two static dictionaries. Each Show method reuses the owner's bar or builds one, and
 * CreateSliderObject files a new bar under hpSliderDict or castSliderDict by its ESliderType, not
 * by which Show method asked. Hidden bars land on a static recycle list, and CreateSlider takes
 * the first pooled bar of the same type before instantiating a prefab. The collections are static,
 * so they outlive this component; OnDestroy only empties them.
 */
using UnityEngine;
using System.Collections.Generic;

public class HpSliderMgr : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy; HpSlider reaches the pool through the static Recycle
    /// instead.
    /// </summary>
    public static HpSliderMgr instance;
    
    public GameObject enemySliderPrefab;
    public GameObject heroSliderPrefab;
    public GameObject bossSliderPrefab;
    public GameObject endPointSliderPrefab;

    public GameObject enemyCastSkillSliderPrefab;
    public GameObject heroCastSkillSliderPrefab;
    public GameObject bossCastSkillSliderPrefab;
    
    private static Dictionary<GameObject, HpSlider> hpSliderDict = new Dictionary<GameObject, HpSlider>();
    private static Dictionary<GameObject, HpSlider> castSliderDict = new Dictionary<GameObject, HpSlider>();

    private static List<HpSlider> recycleList = new List<HpSlider>();

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        ClearSliderObjects();
        instance = null;
    }

    /// <summary>
    /// hpPer1 is the fill fraction of the full bar, passed straight to HpSlider.ShowSlider.
    /// </summary>
    public void ShowHpSlider(GameObject ownerGo, float hpPer1, float p_yOffset, ESliderType type)
    {
        HpSlider slider = null;
        if (hpSliderDict.ContainsKey(ownerGo))
        {
            slider = hpSliderDict[ownerGo];
        }
        else
        {
            slider = CreateSliderObject(ownerGo, type);
        }
        slider.ShowSlider(ownerGo, hpPer1, p_yOffset);
    }

    /// <summary>
    /// Like ShowHpSlider with the boss type fixed, and the name goes to the bar's value label.
    /// </summary>
    public void ShowBossHpSlider(GameObject ownerGo, float hpPer1, float p_yOffset, string name)
    {
        HpSlider slider = null;
        if (hpSliderDict.ContainsKey(ownerGo))
        {
            slider = hpSliderDict[ownerGo];
        }
        else
        {
            slider = CreateSliderObject(ownerGo, ESliderType.SliderBossHp);
        }
        slider.ShowSlider(ownerGo, hpPer1, p_yOffset, name);
    }

    public void ShowCastSlider(GameObject ownerGo, float progress, float p_yOffset, ESliderType type)
    {
        HpSlider slider = null;
        if (castSliderDict.ContainsKey(ownerGo))
        {
            slider = castSliderDict[ownerGo];
        }
        else
        {
            slider = CreateSliderObject(ownerGo, type);
        }
        slider.ShowSlider(ownerGo, progress, p_yOffset);
    }

    public void HideCastSlider(GameObject ownerGo)
    {
        if (castSliderDict.ContainsKey(ownerGo))
        {
            castSliderDict[ownerGo].HideSlider();
            // The slider hides itself and leaves the dictionary, so the next show takes a pooled
            // or new bar.
            castSliderDict.Remove(ownerGo);
        }
    }

    public void HideBattleHpSlider(GameObject ownerGo)
    {
        if (hpSliderDict.ContainsKey(ownerGo))
        {
            hpSliderDict[ownerGo].HideSlider();
            hpSliderDict.Remove(ownerGo);
        }
    }

    public static void Recycle(HpSlider slider)
    {
        // The bar leaves its owner's entry, so that owner's next show takes a bar of its own.
        HpSlider held;
        // The held == slider check keeps a bar recycled after its owner already got another from
        // evicting that newer bar.
        if (hpSliderDict.TryGetValue(slider.owner, out held) && held == slider)
            hpSliderDict.Remove(slider.owner);
        if (castSliderDict.TryGetValue(slider.owner, out held) && held == slider)
            castSliderDict.Remove(slider.owner);
        // A slider hidden twice is added only once.
        if (!recycleList.Contains(slider))
            recycleList.Add(slider);
    }

    public HpSlider CreateSlider(ESliderType thisType, GameObject prefab)
    {
        HpSlider slider = null;
        // Remove is followed at once by break, so the enumerator never moves on after the list
        // changed.
        foreach (HpSlider s in recycleList)
        {
            if (s.type == thisType)
            {
                slider = s;
                recycleList.Remove(s);
                break;
            }
        }
        // Only fresh instances run Init; a pooled bar keeps the curValue of its last use, so
        // showing it again with that same value leaves its width and label untouched.
        if (slider == null)
        {
            GameObject go = (GameObject)GameObject.Instantiate(prefab);
            slider = go.GetComponent<HpSlider>();
            slider.Init();
            slider.type = thisType;
        }
        return slider;
    }

    /// <summary>
    /// For example SliderEnemyCastSkill goes into castSliderDict and SliderBossHp into
    /// hpSliderDict; the dictionary Add needs the owner to have no entry yet in that map.
    /// </summary>
    private HpSlider CreateSliderObject(GameObject obj, ESliderType thisType)
    {
        HpSlider slider = null;
        switch (thisType)
        {
            case ESliderType.SliderEnemyHp:
                slider = CreateSlider(thisType, enemySliderPrefab);
                hpSliderDict.Add(obj, slider);
                break;
            case ESliderType.SliderEnemyCastSkill:
                slider = CreateSlider(thisType, enemyCastSkillSliderPrefab);
                castSliderDict.Add(obj, slider);
                break;
            case ESliderType.SliderHeroHp:
                slider = CreateSlider(thisType, heroSliderPrefab);
                hpSliderDict.Add(obj, slider);
                break;
            case ESliderType.SliderHeroCastSkill:
                slider = CreateSlider(thisType, heroCastSkillSliderPrefab);
                castSliderDict.Add(obj, slider);
                break;
            case ESliderType.SliderBossHp:
                slider = CreateSlider(thisType, bossSliderPrefab);
                hpSliderDict.Add(obj, slider);
                break;
            case ESliderType.SliderBossCastSkill:
                slider = CreateSlider(thisType, bossCastSkillSliderPrefab);
                castSliderDict.Add(obj, slider);
                break;
            case ESliderType.SliderEndPointHp:
                slider = CreateSlider(thisType, endPointSliderPrefab);
                hpSliderDict.Add(obj, slider);
                break;
        }
        // A type with no case leaves slider null and is only logged.
        if (slider != null)
        {
            // Parented under this manager with its local transform reset; HpSlider.LateUpdate sets
            // the real position once shown.
            slider.transform.parent = this.transform;
            slider.transform.localScale = Vector3.one;
            slider.transform.localPosition = Vector3.zero;
        }
        else
        {
            TDDebug.LogUI("HpSliderPrefab Is Null");
        }
        return slider;
    }

    /// <summary>
    /// Drops references only; this method destroys no bar object.
    /// </summary>
    private void ClearSliderObjects()
    {
        hpSliderDict.Clear();
        castSliderDict.Clear();
        recycleList.Clear();
    }
}
