/// <summary>
/// Empty subclass of SlotsHelpScript; all behaviour comes from the base class.
/// </summary>
public class MSlotsHelpScript : SlotsHelpScript
{
}
