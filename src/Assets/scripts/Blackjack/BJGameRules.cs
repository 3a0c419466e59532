/*
 * Closes the rules panel by calling HideGameRules on the tagged game controller.
 */
using UnityEngine;

public class BJGameRules : MonoBehaviour 
{
	private BJGameLogic gameLogic;
	
	void Start ()
	{
		gameLogic = GameObject.FindWithTag("GameController").GetComponent<BJGameLogic>();
	}
	
	public void CloseGameRules()
	{
		gameLogic.HideGameRules();
	}
}
