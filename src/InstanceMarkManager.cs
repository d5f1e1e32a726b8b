/*
 * Resolves which asset bundle each map marker loads. It first turns the marker's kind and id into
 * a resource id by looking up monster, hero or scene-interactive templates. It then reads the
 * bundle name from the instance mark template, picking the HD or nice variant by flag. The name is
 * stored on the marker through AddAsset as its main asset. Static helpers can also be called
 * without the lazily created singleton.
 */
using UnityEngine;

public class InstanceMarkManager
{
    private static InstanceMarkManager _instance;

    private InstanceMarkManager()
    {
    }

    public static InstanceMarkManager GetInstance()
    {
        if (_instance == null)
        {
            _instance = new InstanceMarkManager();
        }
        return _instance;
    }

    public static int GetResID(InstanceMark mark)
    {
        int resID = 0;
        // The checks compare exact runtime types, so a subclass of one of these marker classes
        // falls through to the later branches.
        if (mark.GetType() == typeof(EnemyMark) || mark.GetType() == typeof(BossMark))
        {
            // Enemies and bosses use the model of their monster template; a missing template
            // leaves the result at 0.
            MonsterTemplateVO monsterVO = (MonsterTemplateVO)StaticDataCenter.GetMonsterTemplate(mark.id);
            if (monsterVO != null)
            {
                resID = monsterVO.model;
            }
        }
        else if (mark.GetType() == typeof(NpcMark))
        {
            HeroTemplateVO heroVO = (HeroTemplateVO)StaticDataCenter.GetHeroTemplate(mark.id);
            if (heroVO != null)
            {
                resID = heroVO.model;
            }
        }
        else if (mark.GetType() == typeof(InteractiveMark))
        {
            SceneInteractiveTemplateVO sceneInteractiveVO = (SceneInteractiveTemplateVO)StaticDataCenter.GetSceneInteractiveTemplate(mark.id);
            if (sceneInteractiveVO != null)
            {
                resID = sceneInteractiveVO.showID;
            }
        }
        else if (mark.GetType() != typeof(TowerMark))
        {
            resID = mark.id;
        }

        return resID;
    }

    public  bool GetAssetBundleName(InstanceMark mark)
    {
        int resId = GetResID(mark);
        // A resource id of 0 or below returns false without logging.
        if (resId > 0)
        {
            // AddAsset fails only on a null or empty name, so the error means the template has no
            // bundle name for this build; the message reports the marker id, not the resource id.
            if (mark.AddAsset(GetAssetBundleNameByResourseId(resId), true))
            {
                return true;
            }
            Debug.LogError("InstanceMarkTemplateVO ID=" + mark.id + " assetBundleName is null.");
            return false;
        }
        return false;
    }

    public  bool GetDecorationAssetBundleName(DecorationMark mark)
    {
        // The decoration's own template takes precedence; only when none exists does the marker go
        // through the general resource id path.
        var templateVO = DecorationMarkTemplateVODataCenter.GetTemplateVO(mark.id, false);
        if (templateVO != null)
        {
            if (mark.AddAsset(templateVO.assetBundleName, true))
            {
                return true;
            }
            Debug.LogError("DecorationMarkTemplateVO ID=" + mark.id + " assetBundleName is null.");
            return false;
        }
        return GetAssetBundleName(mark);
    }

    public static int GetModelChangeByResourseId(int id)
    {
        // Returns 0 when no template exists for the id.
        var templateVO = InstanceMarkTemplateVODataCenter.GetTemplateVO(id, true);
        if (templateVO == null)
            return 0;

        return templateVO.change;
    }

    public static string GetAssetBundleNameByResourseId(int id)
    {
        var templateVO = InstanceMarkTemplateVODataCenter.GetTemplateVO(id, true);
        if (templateVO == null)
            return null;
        // The HD flag picks the HD bundle, so the same id can load different bundles in different
        // builds.
        if (Config.HD_VERSION)
            return templateVO.hdAssetBundleName;
        return templateVO.assetBundleName;
    }

    public static string GetAssetBundleNameByResourseId(int id, bool niceModel)
    {
        var templateVO = InstanceMarkTemplateVODataCenter.GetTemplateVO(id, true);
        if (templateVO == null)
            return null;
        // When the nice model is requested it takes priority over the HD choice.
        if (niceModel)
            return templateVO.niceAssetBundleName;
        if (Config.HD_VERSION)
            return templateVO.hdAssetBundleName;
        return templateVO.assetBundleName;
    }

    public static bool GetClubNPCAssetBundleNameByMark(FunctionNpcMark mark)
    {
        // The marker id is used directly as the template id, without going through GetResID.
        var templateVO = InstanceMarkTemplateVODataCenter.GetTemplateVO(mark.id, true);
        if (templateVO == null)
            return false;

        string bundleName = string.Empty;
        if (mark.isNice)
        {
            bundleName = templateVO.niceAssetBundleName;
        }
        else
        {
            if (Config.HD_VERSION)
            {
                bundleName = templateVO.hdAssetBundleName;
            }
            else
            {
                bundleName = templateVO.assetBundleName;
            }
        }

        // Returns false without logging when the chosen bundle name is null or empty.
        if (mark.AddAsset(bundleName, true))
        {
            return true;
        }
        return false;
    }
}
