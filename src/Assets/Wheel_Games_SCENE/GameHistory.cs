/*
 * Keeps text columns of past rounds. Awake clears every column, and each UpdateHistory call
 * appends entry i as a new line to column i, so it expects no more entries than columns.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class GameHistory : MonoBehaviour
{

    /////////////////////History///////////////////////////


    public Text[] lblContents;


	// Use this for initialization
	void Awake ()
    {
        for (int i = 0; i < lblContents.Length; i++)
        {
            lblContents[i].text = string.Empty;
        }
    }
	
	public void UpdateHistory(List<string> content)
    {
        for (int i = 0; i < content.Count; i++)
        {
            lblContents[i].text += content[i];
            lblContents[i].text += "\n";
        }
    }
}
