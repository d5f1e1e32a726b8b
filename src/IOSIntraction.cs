/*
 * iOS helper entry points; the constructor and CopyToClipboard are empty.
 */
using Object = System.Object;
using System;

public class IOSIntraction
{
    #region mailtools

    public IOSIntraction()
    {
    }

    #endregion


    #region clipboardtools

    public static void CopyToClipboard(string input)
    {
    }
	
    #endregion
	

    

}
