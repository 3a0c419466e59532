using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Shows the result as a label, a history line, a marker on the board and an announcement clip.
/// </summary>
public class SpAm18MiniTimerShowResults : MonoBehaviour {
	public Transform resultsAnim;
	public Transform numParent;
	
	public Transform[] allNumbers;
	public AudioClip[] allAudioClips;
	public SpAm18MiniTimerAllBets[] allBetsInfo;
	public bool isAnim;
	public string previewsResult = string.Empty;
	public Text resultsLabel;
	
	private ArrayList redNums = new ArrayList();
	private ArrayList blackNums = new ArrayList();
	private List<Transform> allResults;
	
	//dictionary to contain the audioclips
	private Dictionary<string, AudioClip> allClips;
	
	/// <summary>
	/// Only 1 to 18 get a color. Any other number goes to the uncolored branch in ShowNumber.
	/// </summary>
	private void initRedBlackList(){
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
		// ShowNumber indexes allNumbers directly by result, so child i must be the spot for number
		// i.
		allNumbers = new Transform[numParent.childCount];
		allBetsInfo = new SpAm18MiniTimerAllBets[numParent.childCount];
		for (int index = 0; index <allNumbers.Length; ++index) {
			allNumbers[index] = numParent.GetChild(index);
			allBetsInfo[index] = numParent.GetChild(index).GetComponent<SpAm18MiniTimerAllBets>();
		}
		//List that will store all results
		allResults = new List<Transform>();
		//initialize clips and fill it up
		allClips = new Dictionary<string, AudioClip>();
		allAudioClips = Resources.LoadAll<AudioClip>("AudioClips");
		for(int cnt =0 ; cnt <allAudioClips.Length;++cnt){
			// Clip names must be unique, because Dictionary.Add throws on a duplicate.
			allClips.Add(allAudioClips[cnt].name,allAudioClips[cnt]);
		}
	}
	//method to show the result
	public void ShowNumber (int num,string spaces, int wheelNumber)
	{	//update the text with the result that is given
		if (redNums.Contains(num))
		{
			resultsLabel.text = " "+num;
			// previewsResult holds only the latest line; red numbers are wrapped in rich-text
			// color tags.
			previewsResult = "<color=#ff0000ff>"+num+"</color>" + "\n";
		}
		else if (blackNums.Contains(num))
		{
			resultsLabel.text = " "+num;
			previewsResult = "     "+num+"\n";
		}
		else
		{
			// 19 is displayed as "00". Result 19 shows " 00" and plays the clip named "37".
			if(num == 19){
				resultsLabel.text = " 00";
				previewsResult = "         "+"00"+"\n";
			}
			else{
				resultsLabel.text = ""+num;
				previewsResult = "         "+num+"\n";
			}
		}

		//instatiate the particleprefab
		Transform result = Instantiate(resultsAnim) as Transform;
		//set it as the child
		result.SetParent (GameObject.Find("BetRegion").transform);
		result.transform.localScale = new Vector3 (1, 1, 1);
		result.transform.localEulerAngles = new Vector3 (0, 0, 0);
		result.GetComponentInChildren<Transform>().localScale = new Vector3 (1, 1, 1);
		result.GetComponentInChildren<Transform>().localEulerAngles = new Vector3 (0, 0, 0);
		//set the position of it
		result.position = allNumbers[num].position;
		//add it to list of results for clearing later
		allResults.Add(result);
		//play the sound effect
		if(num == 19){
			GetComponent<AudioSource>().clip = allClips["37"];
		}
		else{
			// Other numbers play the clip named after the board child, and a missing name throws
			// KeyNotFoundException.
			GetComponent<AudioSource>().clip = allClips[allNumbers[num].name];
		}
		GetComponent<AudioSource>().Play();
		GetComponent<AudioSource>().loop = false;
		//turn on the anim flag to indicate that an animation is currently playing
		isAnim = true;
	}
	//method to clear all bets on the board
	public void ClearBet ()
	{
		//get rid of all spawned particles
		for (int i = 0; i <allResults.Count; ++i) {
			Destroy(allResults[i].gameObject);
		}
		allResults.Clear();
		//clear the text
		resultsLabel.text = string.Empty;
		//set animation flag falsey
		isAnim = false;
	}
}
