/*
 * Shows a roulette result on the twelve-number board and clears it again. Start takes numParent's
 * children as the number cells and loads every AudioClip under Resources/Roulette12 into a
 * dictionary keyed by clip name. ShowNumber writes the number to resultsLabel, sets
 * previewsResult, puts a copy of resultsAnim on that cell under BetRegion and plays the clip named
 * after the cell. ClearBet destroys those copies and resets the label and isAnim. Start must run
 * before ShowNumber.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class Roulette12TimerShowResults : MonoBehaviour {

	public Transform resultsAnim;
	public Transform numParent;
	public Transform[] allNumbers;
	public AudioClip[] allAudioClips;
	public Roulette12TimerAllBets[] allBetsInfo;

	public Text resultsLabel;

	public bool isAnim;
	private List<Transform> allResults;
	private Dictionary<string, AudioClip> allClips;


	public string previewsResult = string.Empty;

	ArrayList redNums = new ArrayList();
	ArrayList blackNums = new ArrayList();

	/// <summary>
	/// Odd numbers 1 to 11 count as red and even 2 to 12 as black; any other number, such as 0,
	/// takes the third branch in ShowNumber.
	/// </summary>
	private void initRedBlackList() {
		redNums.Add(1);
		redNums.Add(3);
		redNums.Add(5);
		redNums.Add(7);
		redNums.Add(9);
		redNums.Add(11);

		blackNums.Add(2);
		blackNums.Add(4);
		blackNums.Add(6);
		blackNums.Add(8);
		blackNums.Add(10);
		blackNums.Add(12);
	}

	void Start ()
	{
		initRedBlackList ();

		allNumbers = new Transform[numParent.childCount];
		allBetsInfo = new Roulette12TimerAllBets[numParent.childCount];

		// The child index is the number, because ShowNumber indexes allNumbers with num. For
		// example, the eighth child (index 7) must be the cell for 7.
		for (int i = 0; i < allNumbers.Length; i++) {
			allNumbers[i] = numParent.GetChild(i);
			allBetsInfo[i] = numParent.GetChild(i).GetComponent<Roulette12TimerAllBets>();
		}

		allResults = new List<Transform>();

		allClips = new Dictionary<string, AudioClip>();
		allAudioClips = Resources.LoadAll<AudioClip>("Roulette12");
		for (int i = 0; i < allAudioClips.Length; i++) {
			// Add throws if two loaded clips share a name.
			allClips.Add(allAudioClips[i].name, allAudioClips[i]);
		}
	}


	public void ShowNumber(int num, string spaces, int wheelNumber) {
		if (redNums.Contains (num)) {
			resultsLabel.text = string.Empty + num;
			// previewsResult is replaced on each call, not appended to. For example, 3 gives a red
			// rich-text line, 4 follows five spaces and 0 follows nine.
			previewsResult = "<color=#ff0000ff>" + num + "</color>\n";
		} else if (blackNums.Contains (num)) {
			resultsLabel.text = string.Empty + num;
			previewsResult = "     " + num + "\n";
		} else {
			resultsLabel.text = string.Empty + num;
			previewsResult = "         "  + num  + "\n";
		}

		Transform anim = Instantiate(resultsAnim);
		anim.SetParent(GameObject.Find("BetRegion").transform);

		anim.transform.localScale = new Vector3(1f, 1f, 1f);
		anim.transform.localEulerAngles = new Vector3(0f, 0f, 0f);

		anim.transform.GetComponentInChildren<Transform>().localScale = new Vector3(1f, 1f, 1f);
		anim.transform.GetComponentInChildren<Transform>().localEulerAngles = new Vector3(0f, 0f, 0f);

		anim.transform.position = allNumbers[num].position;

		allResults.Add(anim);

		// The cell's GameObject name must equal a loaded clip's name, or the dictionary lookup
		// throws.
		GetComponent<AudioSource>().clip = allClips[allNumbers[num].name];
		GetComponent<AudioSource>().Play();
		GetComponent<AudioSource>().loop = false;

		isAnim = true;
	}

	public void ClearBet() {
		
		for (int i = 0; i < allResults.Count; i++) {
			Destroy(allResults[i].gameObject);
		}

		allResults.Clear();

		resultsLabel.text = string.Empty;
		isAnim = false;
	}
}
