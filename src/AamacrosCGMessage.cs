/// <summary>
/// Empty CGMessage subtype; it adds no outgoing request builders of its own.
/// </summary>
public class AamacrosCGMessage : CGMessage
{
}
