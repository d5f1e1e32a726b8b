/*
 * Pairs an ornament chip's bag record with its static template data.
 */
using UnityEngine;

public class OrnamentChipsDataInfo
{
    public OrnamentsChipInfo OrnamentChipsInfo;

    public OrnamentsTemplateVO ornamentsTempVO;
}
