using System;

/// <summary>
/// A row of the ornament grab list: a player who holds the wanted chip. The list is sorted by
/// battle value, weakest first.
/// </summary>
public class OrnamentRoleInfoItemData : IComparable
{
    public RoleInfo data;
    public OrnamentsTemplateVO ornamentChipsTemVO;

    public int CompareTo(object obj)
    {
        return data.battlevalue.CompareTo(((OrnamentRoleInfoItemData)obj).data.battlevalue);
    }
}
