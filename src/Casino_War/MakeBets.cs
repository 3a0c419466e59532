/*
 * Turns a click on a bet spot into a call to the shared Casino War logic. It passes the spot's bet
 * type, its object name, its position and collider, and the spot's own bet limits.
 */
using UnityEngine;

public class MakeBets : MonoBehaviour {

    private CasinoWarLogic gameLogic;
    public enum BetType
    {
        Tie,
        Bet
    };
    public BetType betType;
    public int maxBetLimit;
    public int minBetLimit;
    public Collider thisCollider;
    private string betPos;

    void Awake()
    {

        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<CasinoWarLogic>();

    }
    // Use this for initialization
    void Start()
    {
        betPos = this.gameObject.name;
        thisCollider = GetComponent<Collider>();
        Debug.Log("calling in start");

    }

    public void OnClick()
    {
        // The enum is cast to its ordinal (Tie 0, Bet 1). placeBet1 compares only the running chip
        // amount with maxBetLimit.
        gameLogic.placeBet1((int)betType, this.betPos, this.transform.position, ref thisCollider, minBetLimit, maxBetLimit);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
