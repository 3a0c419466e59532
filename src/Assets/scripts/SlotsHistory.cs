/// <summary>
/// Adds no members of its own to GameHistory.
/// </summary>
public class SlotsHistory : GameHistory
{
}
