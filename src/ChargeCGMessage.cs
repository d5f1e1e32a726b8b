/*
 * Builds and sends top-up requests through the writer shared by CGMessage senders. Each method
 * obtains the writer for its message type, writes any fields, ends with a zero short and sends.
 * Only the status check carries data: a list of ChargeNoInfo order numbers.
 */
using System.Collections.Generic;

public class ChargeCGMessage : CGMessage
{
    public static void CG_Charge_First_Draw(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Charge_First_Draw);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Charge_Info(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Charge_Info);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Check_Charge_Status(List<ChargeNoInfo> chargeNoList, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Check_Charge_Status);
        // The Count prefix tells the reader how many ChargeNoInfo records follow. An empty list
        // sends 0 and no records, and a null list throws here after ObtainWriter but before
        // SendPackage.
        msgWriter.writeInt(chargeNoList.Count);
        foreach (ChargeNoInfo item in chargeNoList)
        {
            // Each record writes its own trailing optional block, and the message adds one more
            // zero short after the list.
            item.Write(msgWriter);
        }
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Open_Charge(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Open_Charge);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Open_First_Charge(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Open_First_Charge);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
