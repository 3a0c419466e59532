/*
 * Flags a wheel result for display when this cursor's trigger enters the slot named by m_sResult
 * after the game logic reports rotation stopped; Cursor1 sets the outer wheel flag, Cursor2 the
 * inner one.
 */
using UnityEngine;

public class DCTimerCursor : MonoBehaviour {

	DCTimerGameLogic gameLogic;
	Collider colEntered;
	public string m_sResult { get; set; } // Please do not touch 

	// Use this for initialization
	void Start () {
		gameLogic = GameObject.FindGameObjectWithTag ("GameController").GetComponent<DCTimerGameLogic> ();
	}
	
	void OnTriggerEnter(Collider col)
	{
		// Only one collider is tracked at a time, so overlapping slots are ignored until it exits.
		if (colEntered == null) {
            colEntered = col;
            if (gameLogic.StopRotation && col.gameObject.name == m_sResult)
            {
                if (gameObject.name.Equals("Cursor1"))
                {
                    gameLogic.ShowOuterwheelResult = true;
                }
                else if (gameObject.name.Equals("Cursor2"))
                {
                    gameLogic.ShowInnerwheelResult = true;
                }
            }
                }
	}

	void OnTriggerExit(Collider col)
	{
		// Only leaving the tracked collider frees the cursor to check the next slot.
		if (colEntered == col)
			colEntered = null;
	}
}
