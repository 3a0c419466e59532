using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Marks the winning number on the table, fills the result labels and plays that number's audio
/// clip.
/// </summary>
public class DCShowResults : MonoBehaviour
{

	#region PUBLIC PARAMETERS

	public Transform resultsAnim;				// Animation to play on number is displayed
	public Transform numParent;						// Parent num position arran
	public Transform[] allNumbers;					// Stores all available number positions
	public AudioClip[] allAudioClips;				// Stores all audio clips
	public DCAllBets[] allBetsInfo;                  // Stores all betting amount on each number

	public Text resultsLabel, resultsLabel2, resultsLabel3;				// Show Results

	#endregion

	#region PRIVATE PARAMETERS
	private List<Transform> allResults;				// Stores all winning results
	private Dictionary<string, AudioClip> allClips;	// Stores audio clips by name

	public string presultsLabel = string.Empty;
	ArrayList redNums = new ArrayList();
	ArrayList blackNums = new ArrayList();
	/// <summary>
	/// Red and black numbers. Any other num (0, or 37 shown as "00") falls through to the last two
	/// cases in ShowNumber.
	/// </summary>
	void initRedBlackList()
    {
redNums.Add(1);redNums.Add(3); redNums.Add(5);redNums.Add(7);redNums.Add(9);redNums.Add(12);redNums.Add(14);redNums.Add(16);redNums.Add(18);
            redNums.Add(19); redNums.Add(21); redNums.Add(23); redNums.Add(25); redNums.Add(27); redNums.Add(30); redNums.Add(32);
            redNums.Add(34); redNums.Add(36);

            blackNums.Add(2); blackNums.Add(4); blackNums.Add(6); blackNums.Add(8); blackNums.Add(10); blackNums.Add(11); blackNums.Add(13);
            blackNums.Add(15); blackNums.Add(17); blackNums.Add(20); blackNums.Add(22); blackNums.Add(24); blackNums.Add(26);
            blackNums.Add(28); blackNums.Add(29); blackNums.Add(31); blackNums.Add(33); blackNums.Add(35);
    }
	#endregion

	// Use this for initialization
	void Start ()
	{
		initRedBlackList();
		// Both arrays are sized by child count, and child order gives the index. Child i must be
		// the position for number i, because ShowNumber indexes by num.
		allNumbers = new Transform[numParent.childCount];	// Store all numbers on roulette table children
        allBetsInfo = new DCAllBets[numParent.childCount];
		for(int i = 0; i < allNumbers.Length; i++)
		{
			allNumbers[i] = numParent.GetChild(i);      // Store each 0 - 37 number
          allBetsInfo[i] = numParent.GetChild(i).GetComponent<DCAllBets>();     //Get all bets script from each bet number position

        }

		allResults = new List<Transform>();				// Stores all results
		allClips = new Dictionary<string, AudioClip>();  // Stores audio clips names

		// Each number child needs a clip with exactly the same name, or the lookup in ShowNumber
		// throws. Dictionary.Add also throws if two clips share a name.
		allAudioClips = Resources.LoadAll<AudioClip>("AudioClips"); // Load audio clips from Resources folder

		for(int i = 0; i < allAudioClips.Length; i++)
		{
			allClips.Add(allAudioClips[i].name, allAudioClips[i]);  // Store its relevant name
		}
		

	}
	
	// Show all results on roulette table on bet position
	public void ShowNumber(int num, string spaces, int wheelNumber)
	{
		// Leading spaces in presultsLabel depend on colour: none for red, four for black, eight
		// for the others.
		if (redNums.Contains(num))
        {
			resultsLabel.text = "" + num;
			presultsLabel = num + "\n";
        }

		else  if (blackNums.Contains(num))
        {
			resultsLabel.text = "" + num;
			presultsLabel = "    "+num + "\n";
		}
		else if(num ==37)
        {
			// 37 is displayed as "00", but its table position is still child 37.
			resultsLabel.text = "00";
			presultsLabel = "        " + "00" + "\n";
		}
		else
        {
			resultsLabel.text = "" + num;
			presultsLabel = "        " + num + "\n";
		}
		Transform res = Instantiate(resultsAnim) as Transform;			// Create instance of result animation
		res.SetParent(GameObject.Find("BetRegion").transform);
		res.transform.localScale = new Vector3(1f, 1f, 1f);
		res.transform.localEulerAngles = new Vector3(0, 0, 0);
		res.GetComponentInChildren<Transform>().localScale = new Vector3(1, 1, 1);
		res.GetComponentInChildren<Transform>().localEulerAngles = new Vector3(0, 0, 0);

		// num must lie in 0..childCount-1, or this indexing throws.
		res.transform.position = allNumbers[num].position;					// Set position according to win result
		allResults.Add(res);									// Add result in list

		GetComponent<AudioSource>().clip = allClips[allNumbers[num].name];  // Store audio specific to its number
		GetComponent<AudioSource>().Play();										// Play it
	}

	// Clear all visible particles wrt to resukts
	public void ClearBet()
	{
		// Every marker created since the last clear is destroyed. The list is then emptied so the
		// next round starts with none.
		for(int i = 0; i < allResults.Count; i++)
		{
			Destroy(allResults[i].gameObject);				// Destory result particaels
		}

		allResults.Clear();						// Clear all win results
        resultsLabel.text = string.Empty;

	}
}
