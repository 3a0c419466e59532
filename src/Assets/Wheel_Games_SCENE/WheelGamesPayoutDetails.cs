/*
 * Static store of payout values for wheel-game bet types, shared by all callers in the process.
 * Callers first hand over the server's inside-bet and outside-bet objects through setInsidebets
 * and setOutsidebets. They then call handlPayoutDetails, which copies fixed keys into the per-bet
 * fields that the get methods return.
 */
using System.Timers;
using Sfs2X.Entities.Data;

public class WheelGamesPayoutDetails
{
    /// <summary>
    /// Each value stays 0 until it is set directly or filled by handlPayoutDetails.
    /// </summary>
    private static double straightBet = 0;
    private static double splitBet = 0;
    private static double streetBet = 0;
    private static double carnorBet = 0;
    private static double dozenBet = 0;
    private static double sixBet = 0;
    private static double evenoddBet = 0;
    private static double zeroBet = 0;
    /// <summary>
    /// Filled from the DOUBLEZEROSPLITPAY and DOUBLEZEROONEROWPAY keys of the inside-bet object.
    /// </summary>
    private static double doublezerosplitBet = 0;
    private static double doublezeroonerowBet = 0;

    /// <summary>
    /// Both start empty, and the setters replace them rather than merge into them.
    /// </summary>
    private static ISFSObject insidebets = new SFSObject();
    private static ISFSObject outsidebets = new SFSObject();

    /// <summary>
    /// Stored through setAmwheel and setWheeltype; their getters are private to this class.
    /// </summary>
    static bool amwheel = false;
    private static int wheeltype = 0;

    public static void setStraightBet(double bet)
    {
        straightBet = bet;
    }
    public static double getStraightBet()
    {
        return straightBet;
    }

    public static void setCarnorBet(double bet)
    {
        carnorBet = bet;
    }
    public static double getCarnorBet()
    {
        return carnorBet;
    }

    public static void setSplitBet(double bet)
    {
        splitBet = bet;
    }
    public static double getSplitBet()
    {
        return splitBet;
    }

    public static void setStreetBet(double bet)
    {
        streetBet = bet;
    }
    public static double getStreetBet()
    {
        return streetBet;
    }

    public static void setDozenBet(double bet)
    {
        dozenBet = bet;
    }
    public static double getDozenBet()
    {
        return dozenBet;
    }

    public static void setZeroBet(double bet)
    {
        zeroBet = bet;
    }
    public static double getZeroBet()
    {
        return zeroBet;
    }

    public static void setEvenoddBet(double bet)
    {
        evenoddBet = bet;
    }
    public static double getEvenoddBet()
    {
        return evenoddBet;
    }

    public static void setSixBet(double bet) 
    { 
        sixBet = bet; 
    }
    public static double getSixBet() 
    { 
        return sixBet; 
    }

    public static void setInsidebets(ISFSObject inside)
    {
        insidebets = inside;
    }
    static ISFSObject getInsidebets()
    {
        return insidebets;
    }


    public static void setOutsidebets(ISFSObject outside)
    {
        outsidebets = outside;
    }
    static ISFSObject getOutsidebets()
    {
        return outsidebets;
    }


    public static void setAmwheel(bool am)
    {
        amwheel = am;
    }
    static bool getAmwheel()
    {
        return amwheel;
    }
    
    public static void setWheeltype(int wt)
    {
        wheeltype = wt;
    }
    static int getWheeltype()
    {
        return wheeltype;
    }

    public static void setDoublezerosplitBet(double bet)
    {
        doublezerosplitBet = bet;
    }
    public static double getDoublezerosplitBet()
    {
        return doublezerosplitBet;
    }

    public static void setDoublezeroonerowBet(double bet)
    {
        doublezeroonerowBet = bet;
    }
    public static double getDoublezeroonerowBet()
    {
        return doublezeroonerowBet;
    }

    /// <summary>
    /// Reads each payout with GetDouble from the most recently stored objects, so it must follow
    /// the setters for the current data.
    /// </summary>
    public static void handlPayoutDetails()
    {
        setStraightBet(insidebets.GetDouble("STRAIGHTBETSPAY"));
        setSplitBet(insidebets.GetDouble("SPLITBETSPAY"));
        setStreetBet(insidebets.GetDouble("STREETBETSPAY"));
        // The CORNERBETSPAY key fills carnorBet, and LINEBETSPAY fills sixBet.
        setCarnorBet(insidebets.GetDouble("CORNERBETSPAY"));
        setSixBet(insidebets.GetDouble("LINEBETSPAY"));
        setDoublezeroonerowBet(insidebets.GetDouble("DOUBLEZEROONEROWPAY"));
        // zeroBet is not filled here and keeps whatever setZeroBet last stored.
        setDoublezerosplitBet(insidebets.GetDouble("DOUBLEZEROSPLITPAY"));

        // Dozen and even/odd values come from the outside-bet object; all the others come from the
        // inside-bet object.
        setDozenBet(outsidebets.GetDouble("DOZEN"));
        setEvenoddBet(outsidebets.GetDouble("EVENODD"));
    }
}
