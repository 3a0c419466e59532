/*
 * Shows the winning number on the table. ShowNumber sets the result label and a history line,
 * places a resultsAnim marker over that number's cell under "BetRegion", and plays the clip named
 * after the cell. ClearBet destroys every marker and empties the label. Start must run first: it
 * fills the red and black lists, indexes the numParent children so the child index equals the
 * number, and loads all clips from Resources/AudioClips keyed by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SpAmShowResultsMiniTimer : MonoBehaviour
{
    public Transform resultsAnim;
    public Transform numParent;
    public Transform[] allNumbers;
    public AudioClip[] allAudioClips;

    public SpAmAllBetsMiniTimer[] allBetsInfo;
    public Text resultsLabel;
    public string previewsResult = string.Empty;

    private List<Transform> allResults;
    private Dictionary<string, AudioClip> allClips;

    public bool isAnim = false;

    /// <summary>
    /// The ArrayLists hold boxed ints, and Contains compares them by value, so a lookup for num 7
    /// finds the stored 7.
    /// </summary>
    ArrayList redNums = new ArrayList();
    ArrayList blackNums = new ArrayList();
    /// <summary>
    /// 18 numbers are red and 18 are black; 0 and 37 are in neither list and fall to the later
    /// branches.
    /// </summary>
    void initRedBlackList()
    {
        redNums.Add(1);
        redNums.Add(3);
        redNums.Add(5);
        redNums.Add(7);
        redNums.Add(9);
        redNums.Add(12);
        redNums.Add(14);
        redNums.Add(16);
        redNums.Add(18);
        redNums.Add(19);
        redNums.Add(21);
        redNums.Add(23);
        redNums.Add(25);
        redNums.Add(27);
        redNums.Add(30);
        redNums.Add(32);
        redNums.Add(34);
        redNums.Add(36);

        blackNums.Add(2);
        blackNums.Add(4);
        blackNums.Add(6);
        blackNums.Add(8);
        blackNums.Add(10);
        blackNums.Add(11);
        blackNums.Add(13);
        blackNums.Add(15);
        blackNums.Add(17);
        blackNums.Add(20);
        blackNums.Add(22);
        blackNums.Add(24);
        blackNums.Add(26);
        blackNums.Add(28);
        blackNums.Add(29);
        blackNums.Add(31);
        blackNums.Add(33);
        blackNums.Add(35);
    }

    void Start()
    {
        initRedBlackList();
        allNumbers = new Transform[numParent.childCount];
        // Both arrays are rebuilt from numParent's children, so any values set in the inspector
        // are replaced.
        allBetsInfo = new SpAmAllBetsMiniTimer[numParent.childCount];
        for (int i = 0; i < allNumbers.Length; i++)
        {
            allNumbers[i] = numParent.GetChild(i);
            allBetsInfo[i] = numParent.GetChild(i).GetComponent<SpAmAllBetsMiniTimer>();
        }

        allResults = new List<Transform>();
        allClips = new Dictionary<string, AudioClip>();
        allAudioClips = Resources.LoadAll<AudioClip>("AudioClips");
        for (int i = 0; i < allAudioClips.Length; i++)
        {
            // Two clips with the same name make Dictionary.Add throw.
            allClips.Add(allAudioClips[i].name, allAudioClips[i]);
        }
    }
    public void ShowNumber(int num, string spaces, int wheelNumber)
    {
        if (redNums.Contains(num))
        {
            resultsLabel.text = " " + num;
            // Red results carry a rich-text colour tag. previewsResult is replaced, not appended,
            // on every call.
            previewsResult = "<color=#ff0000ff>" + num + "</color>\n";
        }
        else if (blackNums.Contains(num))
        {
            resultsLabel.text = " " + num;
            previewsResult = "     " + num + "\n";
        }
        else if (num == 37)
        {
            resultsLabel.text = " 00";
            previewsResult = "         00\n";
        }
        else
        {
            // This branch covers 0 and any other number outside both lists, so 0 shows as "0".
            resultsLabel.text = string.Empty + num;
            previewsResult = "         " + num + "\n";
        }

        Transform clone;
        clone = Instantiate(resultsAnim);
        clone.SetParent(GameObject.Find("BetRegion").transform);
        clone.transform.localScale = new Vector3(1, 1, 1);
        clone.transform.localEulerAngles = new Vector3(0, 0, 0);
        clone.GetComponentInChildren<Transform>().localScale = new Vector3(1, 1, 1);
        clone.GetComponentInChildren<Transform>().localEulerAngles = new Vector3(0, 0, 0);
        // The marker is placed over the cell at index num, which throws if num is beyond the
        // number of children.
        clone.transform.position = allNumbers[num].position;
        allResults.Add(clone);
        // The clip is looked up by the cell's object name, and a cell with no clip of that name
        // throws KeyNotFoundException.
        GetComponent<AudioSource>().clip = allClips[allNumbers[num].name];
        GetComponent<AudioSource>().Play();
        GetComponent<AudioSource>().loop = false;
        isAnim = true;
    }

    public void ClearBet()
    {
        // Every marker created since the last clear is destroyed, so markers pile up until
        // ClearBet is called.
        for (int i = 0; i < allResults.Count; i++)
        {
            Destroy(allResults[i].gameObject);
        }
        allResults.Clear();
        resultsLabel.text = string.Empty;

        isAnim = false;
    }
}
