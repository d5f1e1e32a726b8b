/*
 * Shows range circles in the scene, keeping one lazily created instance per circle kind: two tower
 * circles and two skill circles. Each is loaded from a Resources prefab on first use, then moved,
 * scaled to twice the radius and activated on every draw. Both tower draws bump one shared counter
 * and return it as a token, and HideTowerCircle acts only for the newest token. Skill draws return
 * a second counter that moves only when a hidden skill circle is shown again, and they tint the
 * circle's material white or red.
 */
using UnityEngine;

public class DrawCircle
{
    //攻击范围光圈的gameObject
    private static GameObject towerCircle = null;
    //近战攻击范围光圈的GameObject
    private static GameObject towerCircleMelee = null;

    //技能光圈的gameObject
    public static GameObject skillCircle = null;
    private static Material skillCircleMat = null;

    //治疗技能光圈的gameObject
    public static GameObject skillCircleHeal = null;
    private static Material skillCircleHealMat = null;

    private static Color colorWhite = new Color(1, 1, 1, 0.5f);
    private static Color colorRed = new Color(1, 0, 0, 0.3f);
    
    /// <summary>
    /// Shared by both tower circles; each draw increments it, so only the caller holding the latest
    /// value can hide them.
    /// </summary>
    private static int towerCircleId = 0;
    /// <summary>
    /// Advances only when a skill circle goes from hidden to shown, so repeated draws of a visible
    /// circle return the same value.
    /// </summary>
    private static int skillCircleId = 0;

    public static int DrawTowerCircleMelee(Transform parent, float radius, Vector3 center)
    {
        towerCircleId++;
        if (towerCircleMelee == null)
        {
            towerCircleMelee = CreateCircle(parent, center, ECircleType.HeroMoveRange);
        }
        // Re-parented and moved on every call because the one instance is reused for whichever
        // parent asks.
        towerCircleMelee.transform.parent = parent;
        towerCircleMelee.transform.position = center;
        // Width and height are the diameter: radius 3 gives localScale (6, 6, 1).
        towerCircleMelee.transform.localScale = new Vector3(radius*2.0f, radius*2.0f, 1);
        towerCircleMelee.SetActive(true);
        return towerCircleId;
    }

	public static int DrawTowerCircle(Transform parent, float radius, Vector3 center) {
        towerCircleId++;
	    if (towerCircle == null) {
            towerCircle = CreateCircle(parent, center, ECircleType.HeroAttackRange);
	    }
        towerCircle.transform.parent = parent;
        towerCircle.transform.position = center;
		towerCircle.transform.localScale  = new Vector3(radius*2.0f, radius*2.0f, 1);
        towerCircle.SetActive(true);
        return towerCircleId;
	}
	
	/// <summary>
	/// Both tower circles are hidden together; a stale id, e.g. 4 after another draw made it 5,
	/// changes nothing.
	/// </summary>
	public static void  HideTowerCircle(int id)
    {
        // 处理多个光圈冲突的问题
        if (towerCircleId == id)
        {
            if (towerCircle != null && towerCircle.activeInHierarchy)
            {
                towerCircle.SetActive(false);
            }
            if (towerCircleMelee != null && towerCircleMelee.activeInHierarchy)
            {
                towerCircleMelee.SetActive(false);
            }
        }
	}
	
	/// <summary>
	/// HealRange uses its own instance; every other type, SkillRangeForbid included, shares the
	/// general skill circle.
	/// </summary>
	public static int DrawSkillCircle(Transform parent, float radius, Vector3 center, ECircleType type) {
        // 取得圈圈
        GameObject go = null;
        Material mat = null;
        if (type == ECircleType.HealRange) {
            if (skillCircleHeal == null) {
                skillCircleHeal = CreateCircle(parent, center, type);
                skillCircleHeal.transform.parent = parent;
                MUtils.SetAllChildLayer(skillCircleHeal.transform, LayerMask.NameToLayer("Effect"));
                skillCircleHealMat = skillCircleHeal.GetComponent<Renderer>().sharedMaterial;
            }
            go = skillCircleHeal;
            mat = skillCircleHealMat;
        }
        else {
            if (skillCircle == null) {
                skillCircle = CreateCircle(parent, center, type);
                skillCircle.transform.parent = parent;
                MUtils.SetAllChildLayer(skillCircle.transform, LayerMask.NameToLayer("Effect"));
                skillCircleMat = skillCircle.GetComponent<Renderer>().sharedMaterial;
            }
            go = skillCircle;
            mat = skillCircleMat;
        }

        // 显示并设置参数
        if (go != null) {
            go.transform.position = center;
            go.transform.localScale = new Vector3(radius * 2.0f, radius * 2.0f, 1);
            // Example: the first draw returns 1, a second draw while still visible returns 1
            // again, and a draw after HideSkillCircle returns 2.
            if (!go.activeSelf) {
                go.SetActive(true);
                skillCircleId++;    // GameObject display mode changed
            }

            if (mat != null) {
                // Only SkillRangeForbid gets the red tint; every other draw sets white again,
                // since the material keeps the last color set.
                if (type == ECircleType.SkillRangeForbid)
                {
                    mat.SetColor("_TintColor", colorRed);
                }
                else
                {
                    mat.SetColor("_TintColor", colorWhite);
                }
            }
        }
        return skillCircleId;
	}
	
	public static void HideSkillCircle() {
        if (skillCircle != null) {
		    skillCircle.SetActive(false);
        }
        if (skillCircleHeal != null) {
            skillCircleHeal.SetActive(false);
        }
	}
	
	/// <summary>
	/// Checks activeSelf, so a circle whose own flag is on counts as shown even when a parent is
	/// inactive.
	/// </summary>
	public static bool HasSkillCircle() {
        if (skillCircle != null && skillCircle.activeSelf) {
            return true;
        }
        if (skillCircleHeal != null && skillCircleHeal.activeSelf) {
            return true;
        }
        return false;
	}
    
    /// <summary>
    /// Picks the prefab by type, with any type besides the three named ones falling back to the
    /// general skill circle, and returns null when no prefab loads; the clone takes the parent's
    /// layer.
    /// </summary>
    private static GameObject CreateCircle(Transform parent, Vector3 center, ECircleType type)
    {
        GameObject prefab = null;
        switch (type)
        {
            case ECircleType.HeroMoveRange:
                prefab = Resources.Load("TowerCircleMelee") as GameObject;
                break;

            case ECircleType.HeroAttackRange:
                prefab = Resources.Load("TowerCircle") as GameObject;
                break;

            case ECircleType.HealRange:
                prefab = Resources.Load("SkillCircleHeal") as GameObject;
                break;
            default:
                prefab = Resources.Load("SkillCircle") as GameObject;
                break;
        }
        if(null != prefab)
        {
            GameObject go = GameObject.Instantiate(prefab) as GameObject;
            go.layer = parent.gameObject.layer;
            return go;
        }
        return null;
    }
}
