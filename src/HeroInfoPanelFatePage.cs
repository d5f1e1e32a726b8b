using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fate tab of the hero info panel: the hero's fates, lit when got, each with its required heroes
/// and items.
/// </summary>
public class HeroInfoPanelFatePage : MonoBehaviour
{
    public UISuperGrid fateGrid;
    public GameObject fateItemPrefab;

    public void SetData(HeroData data)
    {
        List<FateItemData> list = HeroDataCenter.GetFateDatList(data);
        fateGrid.SetInfoList<FateItemData>(list, fateItemPrefab, true, true);
    }
}
