/// <summary>
/// A row of the ornament strengthening material list; have marks it as chosen.
/// </summary>
public class OrnamentStrengthChooseItemData
{
    public OrnamentDataInfo data;
    public bool have;
    public OrnamentsUpTemplateVO uptemp;
}
