/*
 * Shows hand history in a row of labels. Awake clears them, and UpdateHistory appends entry i to
 * label i after a blank line. Content must not have more entries than there are labels.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class BJHistory : MonoBehaviour 
{	
	//History Window
	public Text[] lblContents;
	
	private BJGameLogic gameLogic;	
	
	private string[] contents;

	void Awake()
	{
		for (int i = 0; i < lblContents.Length ; i++) 
		{
			lblContents[i].text = string.Empty;
		}
	}
	
	void Start ()
	{
		gameLogic = GameObject.FindWithTag("GameController").GetComponent<BJGameLogic>();
	}
	
	public void CloseHistory()
	{
		gameLogic.HideHistory();
	}
	
	public void UpdateHistory(List<string> content)
	{
		for (int i = 0; i < content.Count; i++) 
		{
			if(!lblContents[i].text.Equals(string.Empty))
			{
				lblContents[i].text += "\n\n";
			}
			lblContents[i].text += content[i];
		}
	}
}
