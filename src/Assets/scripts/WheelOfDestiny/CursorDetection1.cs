/*
 * When the object named Cursor1 enters a trigger named m_sResult1 while StopRotation is set, this
 * sets ShowOuterwheelResult.
 */
using UnityEngine;

public class CursorDetection1 : MonoBehaviour 
{
	public string m_sResult1;
	public DCGameLogic m_oGameLogicScript;

	void Start ()
	{
		m_oGameLogicScript = GameObject.Find("GameLogic").GetComponent<DCGameLogic>();
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(name == "Cursor1" && col.gameObject.name == m_sResult1)
		{
			if(m_oGameLogicScript.StopRotation == true)
			{
				m_oGameLogicScript.ShowOuterwheelResult = true;
			}
		}
	}
}
