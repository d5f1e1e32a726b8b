/// <summary>
/// GCMessage subtype whose CollectObservers registers nothing, so it dispatches no incoming
/// messages.
/// </summary>
public class AamacrosGCMessage : GCMessage
{
	protected override void CollectObservers()
	{
	}
}
