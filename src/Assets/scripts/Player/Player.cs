/*
 * Holds a player's name and balance. Both SetBalance overloads raise BalanceChanged with the new
 * balance when anything is subscribed.
 */
using UnityEngine;

public class Player
{
    double balance;

    public Player()
    {
    }

    public string PlayerName
    {
        get;
        private set;
    }

    public void SetPlayerName(string name)
    {
        PlayerName = name;
    }

    /// <summary>
    /// Adds or subtracts the amount with no floor. A balance of 100 minus 150 gives -50, and that
    /// value is reported.
    /// </summary>
    public void SetBalance(double _balance, bool bAdd)
    {
        if (bAdd)
        {
            balance += _balance;
        }
        else
        {
            balance -= _balance;
        }

        if (BalanceChanged != null)
            BalanceChanged(balance);
    }

    /// <summary>
    /// Overwrites the balance outright instead of adjusting it.
    /// </summary>
    public void SetBalance(double _balance)
    {
        balance = _balance;
        if (BalanceChanged != null)
            BalanceChanged(balance);
    }

    public double GetBalance()
    {
        return balance;
    }

    public delegate void BalanceChangedDelegate(double _balance);
    public event BalanceChangedDelegate BalanceChanged;
}
