/*
 * Lets the player pick up to five material ornaments to feed into a target ornament and reports
 * the final selection. Open stores the target and the already-chosen list, sums their exp and
 * registers UpdateGridUI for ORNAMENT_IN_SLOT data; Close hides the panel and unregisters that
 * callback. UpdateGridUI builds one item per candidate, marks those already chosen and sorts them.
 * Items report toggles through CalculateChoosedItemCount, which edits choosedOrnamentItemsData and
 * the exp total, and OK passes that list to choosedItemEvent.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIOrnamentStrengthChooseListPanel : MonoBehaviour
{
	public UISuperGrid grid;
	public GameObject prefabStrengthChooseItem;
	public UILabel lblNoMaterial;
	public UILabel lblChoosedExp;

	public delegate void OnChoosedStrengthItemClicked(List<OrnamentDataInfo> data);
	[HideInInspector]
	public OnChoosedStrengthItemClicked choosedItemEvent;
    
    private OrnamentDataInfo targetStrengthOrnament;

    /// <summary>
    /// Running total of provideExp over choosedOrnamentItemsData, shown in lblChoosedExp.
    /// </summary>
    private int choosedExp = 0;

    [HideInInspector]
    public List<OrnamentDataInfo> choosedOrnamentItemsData = new List<OrnamentDataInfo>();

    public void Open(OrnamentDataInfo targetOrnament, List<OrnamentDataInfo> data)
    {
        choosedExp = 0;

        for (int i = 0; i < data.Count; i++)
        {
            choosedExp += data[i].provideExp;
        }

        lblChoosedExp.text = choosedExp.ToString();
        targetStrengthOrnament = targetOrnament;
        // The caller's list is stored by reference, so later additions and removals change that
        // same list.
        choosedOrnamentItemsData = data;
        DynamicDataCenter.RequestData(EmDataType.ORNAMENT_IN_SLOT, UpdateGridUI, true);
        gameObject.SetActive(true);
    }

	public void Close()
	{
        gameObject.SetActive(false);
        DynamicDataCenter.RemoveCallBack(EmDataType.ORNAMENT_IN_SLOT, UpdateGridUI);
    }

	private void UpdateGridUI(params object[] objs)
	{
		lblNoMaterial.gameObject.SetActive(false);
        // Without a target there is nothing to compare against, so the grid is left unchanged.
        if (targetStrengthOrnament == null || targetStrengthOrnament.OrnamentBagInfo == null)
		{
			return;
		}

        List<OrnamentStrengthChooseItemData> data = new List<OrnamentStrengthChooseItemData>();
        List<OrnamentDataInfo> ornaments = OrnamentDataCenter.GetShiPingsNotEquipExceptKey(targetStrengthOrnament.OrnamentBagInfo.key);

        bool have;
        // An item is pre-checked when its bag key matches a key already in the chosen list.
        foreach (OrnamentDataInfo item in ornaments)
        {
            have = false;
            foreach (OrnamentDataInfo ornament in choosedOrnamentItemsData)
            {
                if (ornament.OrnamentBagInfo.key == item.OrnamentBagInfo.key)
                {
                    have = true;
                    break;
                }
            }


            OrnamentStrengthChooseItemData itemData = new OrnamentStrengthChooseItemData();

            OrnamentsUpTemplateVO ornamentUpTemplate = StaticDataCenter.GetOrnamentsUpTemplateData(item.ornamentsTempVO.grade, item.OrnamentBagInfo.lv);

            itemData.uptemp = ornamentUpTemplate;
            itemData.data = item;
            itemData.have = have;
            data.Add(itemData);
        }

        data.Sort(SortOrnamentChooseLst);

        this.grid.SetInfoList<OrnamentStrengthChooseItemData>(data, prefabStrengthChooseItem);
        this.grid.SetCallBackFunction(this.gameObject);
        // The no-material label shows only when there are no candidates.
        lblNoMaterial.gameObject.SetActive((ornaments == null || ornaments.Count == 0));
        
	}

	private void CalculateChoosedItemCount(UIOrnamentStrengthChooseItem item)
	{
		if (item.ornamentData.have)
		{
			// With five already chosen, the sixth check is undone on both the toggle and the data
			// before the notice shows, so the list never exceeds five.
			if (choosedOrnamentItemsData.Count == 5)
			{
				item.toggle.value = false;
				item.ornamentData.have = false;
				MUtils.ShowNotice(StormLocalization.Get("Ornament_MaxChoose_FiveItems"), null, string.Empty, string.Empty, string.Empty, string.Empty);
				return;
			}
            choosedExp += item.ornamentData.data.provideExp;
            choosedOrnamentItemsData.Add(item.ornamentData.data);
		}
		else
        {
            // Removes by bag key; the loop breaks right after Remove, so the collection is not
            // enumerated again after it changes.
            foreach (OrnamentDataInfo ornament in choosedOrnamentItemsData )
            {
                if ( ornament.OrnamentBagInfo.key == item.ornamentData.data.OrnamentBagInfo.key)
                 {
                    choosedExp -= item.ornamentData.data.provideExp;
                    choosedOrnamentItemsData.Remove(ornament);
                    break;
                 }
            }
            
        }
        lblChoosedExp.text = choosedExp.ToString();
    }

    /// <summary>
    /// Sort order: checked items first; then type-7 items by grade descending, then ornamentsID
    /// ascending; a type-7 and a non-type-7 item are ordered by equipType descending; other items
    /// by grade descending, provideExp descending, then ornamentsID ascending.
    /// </summary>
    public int SortOrnamentChooseLst(OrnamentStrengthChooseItemData OrnamentA, OrnamentStrengthChooseItemData OrnamentB)
    {
        if (OrnamentA.have != OrnamentB.have)
        {
            return -1 * OrnamentA.have.CompareTo(OrnamentB.have);
        }
        else
        {
            if (OrnamentA.data.ornamentsTempVO.equipType == 7 && OrnamentB.data.ornamentsTempVO.equipType == 7)
            {
                if (OrnamentA.data.ornamentsTempVO.grade != OrnamentB.data.ornamentsTempVO.grade)
                {
                    return -1 * OrnamentA.data.ornamentsTempVO.grade.CompareTo(OrnamentB.data.ornamentsTempVO.grade);
                }
                else
                {
                    return OrnamentA.data.ornamentsTempVO.ornamentsID.CompareTo(OrnamentB.data.ornamentsTempVO.ornamentsID);
                }
            }
            else if (OrnamentA.data.ornamentsTempVO.equipType == 7 || OrnamentB.data.ornamentsTempVO.equipType == 7)
            {
                return -1 * OrnamentA.data.ornamentsTempVO.equipType.CompareTo(OrnamentB.data.ornamentsTempVO.equipType);
            }
            else
            {
                if (OrnamentA.data.ornamentsTempVO.grade != OrnamentB.data.ornamentsTempVO.grade)
                {
                    return -1 * OrnamentA.data.ornamentsTempVO.grade.CompareTo(OrnamentB.data.ornamentsTempVO.grade);
                }
                else
                {
                    if (OrnamentA.data.provideExp != OrnamentB.data.provideExp)
                    {
                        return -1 * OrnamentA.data.provideExp.CompareTo(OrnamentB.data.provideExp);
                    }
                    else
                    {
                        return OrnamentA.data.ornamentsTempVO.ornamentsID.CompareTo(OrnamentB.data.ornamentsTempVO.ornamentsID);
                    }

                }
            }
        }
    }

    public void OnBtnOKClicked()
	{
		gameObject.SetActive(false);
        if (choosedItemEvent != null)
        {
            choosedItemEvent(choosedOrnamentItemsData);
        }
    }

    /// <summary>
    /// Only hides the panel; additions and removals already made to choosedOrnamentItemsData stay
    /// in place.
    /// </summary>
    public void OnBtnCancelClicked() 
    {
        gameObject.SetActive(false);
    }
}
