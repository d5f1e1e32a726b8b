
/// <summary>
/// Plain holders pairing server hero and hero-fragment records with their templates and a
/// precomputed sort key for ordering.
/// </summary>
public class HeroData
{
    public long sortValue;
    public HeroTemplateVO heroTmpl;
    public HeroAttributeBean heroServerData;
}

public class HeroDebrisData
{
    public long sortValue;
    public bool couldCompound;
    public int fragmentType;
    public HeroFragmentMsgBean heroDebrisServerData;
    public HeroFragmentTemplateVO heroDebrisTmpl;

}
