/*
 * Fills the pet labels and model from another player's pet. Name, quality color and stats come
 * from the pet template found by pet id and dress id, and fight power comes from the pet's own
 * battleValue.
 */
using UnityEngine;

public class FormationPanelPetAttributeCtrl : MonoBehaviour {

    public UILabel petNameLabel;
    public UILabel hpLabel;
    public UILabel attackLabel;
    public UILabel armorLabel;
    public UILabel magicResistanceLabel;
    public UILabel fightPower;

    public void SetData()
    {
        RolePet petData = OtherPlayerDataCenter.othersInfo.godBeast;
        PetTemplateVO petTmpl = PetDataCenter.GetPetTempVO(petData.petId, petData.dressId);
        // Without a template nothing is updated, so the previous labels stay.
        if (petTmpl == null) return;

        petNameLabel.text = StormLocalization.Get(petTmpl.sacredNameID);
        petNameLabel.color = MUtils.GetQualityColor(petTmpl.grade);

        hpLabel.text = petTmpl.hp.ToString();
        attackLabel.text = petTmpl.attack.ToString();
        armorLabel.text = petTmpl.armor.ToString();
        magicResistanceLabel.text = petTmpl.magicResistance.ToString();

        fightPower.text = petData.battleValue.ToString();
        
        DisplayModelManager.ShowModel(petTmpl.model, true, EmModelDisplayType.FormationPetDisplayInfo);
    }
}
