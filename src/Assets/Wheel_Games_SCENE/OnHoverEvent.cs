/*
 * Broadcasts hover state for a number category. OnHover raises the static event that matches the
 * inspector-chosen numTypes and passes whether the pointer is over the object. Because the events
 * are static, a subscriber hears every instance of that category. The null checks skip raising an
 * event that has no subscribers.
 */
using UnityEngine;

public class OnHoverEvent : MonoBehaviour
{
    public enum NumType
    {
        EVEN,
        ODD,
        BLACK,
        RED,
        ZERO
    }

    /// <summary>
    /// Selects which of the five events OnHover raises.
    /// </summary>
    public NumType numTypes;

    public delegate void OnEvenHover(bool isOver);
    public delegate void OnOddHover(bool isOver);
    public delegate void OnRedHover(bool isOver);
    public delegate void OnBlackHover(bool isOver);
    public delegate void OnZeroHover(bool isOver);

    /// <summary>
    /// Static events keep their subscribers after any single instance is gone, until those
    /// subscribers remove themselves.
    /// </summary>
    public static event OnEvenHover evenMouseHover;
    public static event OnOddHover oddMouseHover;
    public static event OnRedHover redNumMouseHover;
    public static event OnBlackHover blackMouseHover;
    public static event OnZeroHover zeroMouseHover;

    void OnHover(bool isOver)
    {
        switch(numTypes)
        {
            case NumType.EVEN:
                if (evenMouseHover != null) evenMouseHover(isOver);
                break;
            case NumType.ODD:
                if (oddMouseHover != null) oddMouseHover(isOver);
                break;
            case NumType.RED:
                if (redNumMouseHover != null) redNumMouseHover(isOver);
                break;
            case NumType.BLACK:
                if (blackMouseHover != null) blackMouseHover(isOver);
                break;
            case NumType.ZERO:
                if (zeroMouseHover != null) zeroMouseHover(isOver);
                break;
        }
    }
}
