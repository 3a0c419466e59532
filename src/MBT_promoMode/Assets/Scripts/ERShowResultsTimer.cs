/*
 * Shows a drawn number on the table: it sets the result label, builds a formatted history line,
 * places a marker prefab over the matching table spot and plays that spot's sound. Start must run
 * first. It fills the red and black lists, indexes the children of numParent as number spots along
 * with their ERAllBetsTimer components, and loads each AudioClip under Resources/AudioClips into a
 * dictionary keyed by name. Spawned markers collect in allResults until ClearBet or clearAnim
 * removes them and resets isAnim, which is true while a marker is shown.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Collections;

public class ERShowResultsTimer : MonoBehaviour {
	public Transform resultsAnim;
	public Transform numParent;
	
	public Transform[] allNumbers;
	
	public AudioClip[] allAudioClips;
	
	public ERAllBetsTimer[] allBetsInfo;
	
	public Text resultsLabel;
	
	
	private List<Transform> allResults;
	private Dictionary<string,AudioClip> allClips;
	
	public bool isAnim;
	
	public string previewsResult = string.Empty;
	
	ArrayList redNums = new ArrayList();
	ArrayList blackNums = new ArrayList();

	/// <summary>
	/// These lists only decide how previewsResult is formatted. A number in neither list, such as
	/// 0, takes the last branch in ShowNumber.
	/// </summary>
	void initRedBlackList()
	{
		// Initializes all black and red numbers
		redNums.Add(1);redNums.Add(3);redNums.Add(5);
		redNums.Add(7);redNums.Add(9);redNums.Add(12);
		redNums.Add(14);redNums.Add(16);redNums.Add(18);
		redNums.Add(19);redNums.Add(21);redNums.Add(23);
		redNums.Add(25);redNums.Add(27);redNums.Add(30);
		redNums.Add(32);redNums.Add(34);redNums.Add(36);

		blackNums.Add(2);blackNums.Add(4);blackNums.Add(6);
		blackNums.Add(8);blackNums.Add(10);blackNums.Add(11);
		blackNums.Add(13);blackNums.Add(15);blackNums.Add(17);
		blackNums.Add(20);blackNums.Add(22);blackNums.Add(24);
		blackNums.Add(26);blackNums.Add(28);blackNums.Add(29);
		blackNums.Add(31);blackNums.Add(33);blackNums.Add(35);
	}
	void Start () {
		initRedBlackList();
		// Child index i must be the number that spot shows, because ShowNumber reads
		// allNumbers[num]; for example, ShowNumber(17, ...) uses child 17's position and name.
		allNumbers = new Transform[numParent.childCount];
		allBetsInfo = new ERAllBetsTimer[numParent.childCount];
		for(int i = 0 ; i < allNumbers.Length ; i++)
		{
			allNumbers[i] = numParent.GetChild(i);
			allBetsInfo[i] = numParent.GetChild(i).GetComponent<ERAllBetsTimer>();
		}
		
		allResults = new List<Transform>();
		
		
		
		allClips = new Dictionary<string,AudioClip>();
		allAudioClips = Resources.LoadAll<AudioClip>("AudioClips");
		
		for(int i = 0 ; i < allAudioClips.Length ; i++)
		{
			// Dictionary.Add throws if two loaded clips share a name, so clip names in that folder
			// must be unique.
			allClips.Add(allAudioClips[i].name , allAudioClips[i]);
		}
	}
	public void ShowNumber(int num,string spaces,int wheelNumber)
	{
		if (redNums.Contains(num))
		{
			resultsLabel.text = (string.Empty + num);
			// Examples: red 7 gives "<color=#ff0000ff>7</color>\n", black 8 gives five spaces then
			// "8\n", and any other number gets nine leading spaces.
			previewsResult = "<color=#ff0000ff>" + (num) + "</color>\n";
		}
		else if (blackNums.Contains(num))
		{
			resultsLabel.text = (string.Empty + num);
			previewsResult = ("     " + (num) + "\n");
		}
		else
		{	
			resultsLabel.text = (string.Empty + num);
			previewsResult = ("         " + (num) + "\n");
		}			
		Transform newAnim = (Transform)Instantiate(resultsAnim);
		// The marker is parented before its scale and rotation are set, so those local values are
		// relative to the BetRegion object. Its world position is then copied from the number
		// spot.
		newAnim.parent = GameObject.Find("BetRegion").transform;
		newAnim.transform.localScale = new Vector3(1 , 1 , 1);
		newAnim.transform.localEulerAngles = new Vector3(0 , 0 , 0);
		newAnim.GetComponentInChildren<Transform>().localScale = new Vector3(1 , 1 , 1);
		newAnim.GetComponentInChildren<Transform>().localEulerAngles = new Vector3(0 , 0 , 0);
		newAnim.transform.position = allNumbers[num].position;
		allResults.Add(newAnim);
		AudioSource audioSource = GetComponent<AudioSource>();
		// The clip is found by the spot's transform name, so a clip must exist with exactly that
		// name or the dictionary lookup throws KeyNotFoundException.
		audioSource.clip = allClips[allNumbers[num].name];
		audioSource.Play();
		audioSource.loop = false;
		isAnim = true;
	}	
	public void ClearBet()
	{
		for(int i = 0 ; i < allResults.Count ; i++)
		{
			Destroy(allResults[i].gameObject);
		}
		allResults.Clear();
		resultsLabel.text = string.Empty;
		isAnim = false;
	}
	public void clearAnim()
	{
		Destroy(allResults[0].gameObject);
		allResults.Clear();
		isAnim = false;
	}
}
