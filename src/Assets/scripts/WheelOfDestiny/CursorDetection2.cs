/*
 * When the object named Cursor2 enters a trigger named m_sResult2 while StopRotation is set, this
 * sets ShowInnerwheelResult.
 */
using UnityEngine;

public class CursorDetection2 : MonoBehaviour 
{
	public string m_sResult2;
	public DCGameLogic m_oGameLogicScript;

	void Start ()
	{
		m_oGameLogicScript = GameObject.Find("GameLogic").GetComponent<DCGameLogic>();
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(name == "Cursor2" && col.gameObject.name == m_sResult2)
		{
			if(m_oGameLogicScript.StopRotation == true)
			{
				m_oGameLogicScript.ShowInnerwheelResult = true;
			}
		}
	}
}
