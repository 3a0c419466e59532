/*
 * Shows spin results on the table. ShowNumber writes the number into one of three labels chosen by
 * wheelNumber, places a marker clone next to the matching number spot and plays that spot's clip.
 * ClearBet destroys every marker and blanks the labels. Start must have run first, because it
 * builds the number spots and the clip lookup.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ShowResults : MonoBehaviour
{	
	public Transform resultsAnim;
	public Transform numParent;
	public Transform[] allNumbers;
	
	public AudioClip[] allAudioClips;
	
	public DiceColorAllBets[] allBetsInfo;
	
	private List<Transform> allResults;
	
	// All audio clips that are to be played
	private Dictionary<string, AudioClip> allClips;

	// Labels that will show results
	public Text resultsLabel;
	public Text resultsLabel2;
	public Text resultsLabel3;
	

	void Start ()
	{		
		// Spots and their DiceColorAllBets come from numParent's children in child order, so
		// number n is child n.
		allNumbers = new Transform[numParent.childCount];
		allBetsInfo = new DiceColorAllBets[numParent.childCount];
		
		for(int i = 0; i < allNumbers.Length; i++)
		{
			allNumbers[i] = numParent.GetChild(i);
			allBetsInfo[i] = numParent.GetChild(i).GetComponent<DiceColorAllBets>();
		}

		allResults = new List<Transform>();
		allClips = new Dictionary<string, AudioClip>();

		// Load audio clips
		allAudioClips = Resources.LoadAll<AudioClip>("AudioClips");

		for(int i = 0; i < allAudioClips.Length; i++) 
		{
			// Clips are keyed by asset name, so two clips with the same name make Add throw.
			allClips.Add(allAudioClips[i].name, allAudioClips[i]);
		}
	}	

	public void ShowNumber(int num, string spaces, int wheelNumber)
	{		
		if(wheelNumber == 0)
		{
			// Show results for OuterWheel
			if(num != 0)
			{
				resultsLabel.text = num + "\n";
			} else
			{
				resultsLabel.text = num + "\n";
			}
		} else if(wheelNumber == 1)
		{
			// Show results for InnerWheel
			if(num != 0)
			{
				resultsLabel2.text = num + "\n";
			} else
			{
				resultsLabel2.text = num + "\n";
			}
		} else if(wheelNumber == 2)
		{
			// Show Results for Wheel of destiny
			if(num != 0 )
			{
				resultsLabel3.text = num + "\n";
			} else
			{
				resultsLabel3.text = num + "\n";
			}
		}
		
		Transform resultsClone = (Transform) Instantiate(resultsAnim);
		// The marker is parented to the object named BetRegion, which must exist in the scene.
		resultsClone.parent = GameObject.Find("BetRegion").transform;
		
		resultsClone.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);		
		resultsClone.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);		
		resultsClone.GetComponentInChildren<Transform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);		
		resultsClone.GetComponentInChildren<Transform>().localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
		
		// Number 0 uses a larger vertical offset (0.06 instead of 0.009) than the other spots.
		if(num != 0)
		{
			resultsClone.transform.position = new Vector3(allNumbers[num].position.x - 2.9f,
				                                          allNumbers[num].position.y + 0.009f,
				                                          allNumbers[num].position.z + 4.0f);
		} else 
		{
			resultsClone.transform.position = new Vector3(allNumbers[0].position.x - 2.9f,
				                                          allNumbers[0].position.y + 0.06f,
				                                          allNumbers[0].position.z + 4.0f);
		}
		

		allResults.Add(resultsClone);
		
		
		if(num != 0)
		{
			// Needs a clip whose name equals the spot's object name. Number 0 plays no sound.
			GetComponent<AudioSource>().clip = allClips[allNumbers[num].name];
			GetComponent<AudioSource>().Play();
		}
	}
	
	public void ClearBet()
	{
		for(int i = 0; i < allResults.Count; i++)
		{
			Destroy(allResults[i].gameObject);
		}
		
		allResults.Clear();
		resultsLabel.text = string.Empty;
		resultsLabel2.text = string.Empty;
		resultsLabel3.text = string.Empty;
	}
}
