/// <summary>
/// An App Store order waiting for its receipt; as a string it is the receipt record
/// orderId#amount#chargeDataStr that AppStoreCallBackMessage keeps and sends.
/// </summary>
public class AppStoreOrderBean
{
    public string orderId;
    public string amount;
    public string productId;
    public string chargeDataStr;

    public AppStoreOrderBean(string orderId, string amount, string productId)
    {
        this.orderId = orderId;
        this.amount = amount;
        this.productId = productId;
    }

    public override string ToString()
    {
        return orderId + "#" + amount + "#" + chargeDataStr;
    }
}
