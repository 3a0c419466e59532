/*
 * Shows a spin result. Start fills the red and black number lists, takes numParent's children in
 * order as the number slots, and loads every clip under Resources/AudioClips keyed by clip name.
 * ShowNumber writes the result label and previewsResult, places a marker over the slot and plays
 * that slot's clip. ClearBet destroys all markers and blanks the label.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class SpAm18ShowResults : MonoBehaviour {

	public Transform resultsAnim;
	public Transform numParent;

	public string previewsResult = string.Empty;

	public Transform[] allNumbers;
	public AudioClip[] allAudioClips;
	public SpAm18AllBets[] allBetsInfo;

	public Text resultsLabel;

	private List<Transform> allResults;
	private Dictionary<string, AudioClip> allClips;

	private ArrayList redNums = new ArrayList();
	private ArrayList blackNums = new ArrayList();

	private void initRedBlackList() {
		redNums.Add(1);
		redNums.Add(3);
		redNums.Add(5);
		redNums.Add(7);
		redNums.Add(9);
		redNums.Add(12);
		redNums.Add(14);
		redNums.Add(16);
		redNums.Add(18);
		blackNums.Add(2);
		blackNums.Add(4);
		blackNums.Add(6);
		blackNums.Add(8);
		blackNums.Add(10);
		blackNums.Add(11);
		blackNums.Add(13);
		blackNums.Add(15);
		blackNums.Add(17);
	}


	void Start () {
		
		initRedBlackList();

		allNumbers = new Transform[numParent.childCount];
		// Replaces any inspector array; a child without SpAm18AllBets leaves a null entry.
		allBetsInfo = new SpAm18AllBets[numParent.childCount];
		
		for (int i = 0; i < allNumbers.Length; i++) {
			allNumbers[i] = numParent.GetChild(i);
			allBetsInfo[i] = numParent.GetChild(i).GetComponent<SpAm18AllBets>();
		}
		
		allResults = new List<Transform>();
		allClips = new Dictionary<string, AudioClip>();
		
		allAudioClips = Resources.LoadAll<AudioClip>("AudioClips");
		for (int i = 0; i < allAudioClips.Length; i++) {
			// Two clips with the same name make Add throw.
			allClips.Add(allAudioClips[i].name, allAudioClips[i]);
		}
	}

	/// <summary>
	/// num is used directly as an index, so child num of numParent must be the slot for that
	/// number. 1 to 18 go by the lists, 19 is shown as "00", and anything else, such as 0, is
	/// printed as is.
	/// </summary>
	public void ShowNumber(int num, string spaces, int wheelNumber) {

		if(redNums.Contains(num)) {
			resultsLabel.text =  " " + num;
			// Red results get a rich-text color tag, while the other cases pad with spaces
			// instead.
			previewsResult = "<color=#ff0000ff>" + num + "</color>\n";
		}else if(blackNums.Contains(num)) {
			resultsLabel.text = " " + num;
			previewsResult = "     " + num + "\n";
		}else if(num == 19) {
			resultsLabel.text = " 00";
			previewsResult = "         " + "00" + "\n";
		}else {
			resultsLabel.text = string.Empty + num;
			previewsResult = "         " + num + "\n";
		}

		
		Transform result = Instantiate(resultsAnim) as Transform;
		// Needs an object named BetRegion in the scene to parent the marker.
		result.SetParent(GameObject.Find("BetRegion").transform);
		result.transform.localScale = new Vector3(1, 1, 1);
		result.transform.localEulerAngles = new Vector3(0, 0, 0);
		result.GetComponentInChildren<Transform>().localScale = new Vector3(1, 1, 1);
		result.GetComponentInChildren<Transform>().localEulerAngles = new Vector3(0, 0, 0);
		result.transform.position = allNumbers[num].position;
		allResults.Add(result);
		
		if (num == 19) {		
			// 19 plays the clip named "37". Every other number plays the clip named like its slot
			// object, and a missing name throws KeyNotFoundException.
			GetComponent<AudioSource>().clip = allClips["37"];
		} else {
			GetComponent<AudioSource>().clip = allClips[allNumbers[num].name];
		}
		
		
		GetComponent<AudioSource>().Play();
		GetComponent<AudioSource>().loop = false;
	}
	
	public void ClearBet() {
		for (int i = 0; i < allResults.Count; i++) {
			Destroy(allResults[i].gameObject);
		}
		allResults.Clear();
		resultsLabel.text = string.Empty;
	}
}
