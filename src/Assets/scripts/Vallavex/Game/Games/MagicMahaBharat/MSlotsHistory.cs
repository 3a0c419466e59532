/// <summary>
/// Empty subclass of GameHistory; all behaviour comes from the base class.
/// </summary>
public class MSlotsHistory : GameHistory
{
}
