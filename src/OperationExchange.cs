/// <summary>
/// Pairs one exchange item with the activity list for a grid row.
/// </summary>
public class OperationExchange
{
	public ExchangeActivityItemBean exchangeActivityItemBean;
	public ActivityList activityList;  
}
