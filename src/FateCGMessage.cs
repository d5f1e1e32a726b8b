/*
 * Declares an empty sender class: it has only a constructor and no request methods.
 */
using UnityEngine;

public class FateCGMessage : CGMessage
{
    #region CG methods

    public FateCGMessage()
    {
    }
    #endregion
}
