/// <summary>
/// Abstract slot game manager that adds nothing to SlotGameManager's behaviour.
/// </summary>
public abstract class MSlotGameManager : SlotGameManager
{
}
