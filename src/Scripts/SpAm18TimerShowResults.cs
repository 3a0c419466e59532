/*
 * Shows the winning number of a round on a number board. Start builds the red and black number
 * lists, gathers the board cells under numParent and loads every clip in the AudioClips resource
 * folder into a name-keyed dictionary. ShowNumber writes the result label and a rich-text history
 * line, places a result marker over the winning cell and plays that number's clip. ClearBet
 * destroys the markers and resets the label and the isAnim flag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class SpAm18TimerShowResults : MonoBehaviour
{

    public Transform resultsAnim;

    public Transform numParent;
    public Transform[] allNumbers;
    public AudioClip[] allAudioClips;

    public SpAm18TimerAllBets[] allBetsInfo;

    public Text resultsLabel;

    private List<Transform> allResults;
    private Dictionary<string, AudioClip> allClips;

    public bool isAnim;

    public string previewsResult = string.Empty;

    /// <summary>
    /// Boxed ints in non-generic ArrayLists; Contains with an int argument still matches, because
    /// boxed values compare by value.
    /// </summary>
    ArrayList redNums = new ArrayList();
    ArrayList blackNums = new ArrayList();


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

    void Start()
    {

        initRedBlackList();

        // Child index doubles as the number, so ShowNumber(num) reads child num; num must be below
        // numParent.childCount.
        allNumbers = new Transform[numParent.childCount];
        allBetsInfo = new SpAm18TimerAllBets[numParent.childCount];

        for (int i = 0; i < allNumbers.Length; i++)
        {
            allNumbers[i] = numParent.GetChild(i);
            allBetsInfo[i] = numParent.GetChild(i).GetComponent<SpAm18TimerAllBets>();
        }

        allResults = new List<Transform>();

        allClips = new Dictionary<string, AudioClip>();
        // Clip names become dictionary keys; two clips with the same name make Add throw an
        // ArgumentException.
        allAudioClips = Resources.LoadAll<AudioClip>("AudioClips");

        for (int i = 0; i < allAudioClips.Length; i++)
        {
            allClips.Add(allAudioClips[i].name, allAudioClips[i]);
        }

    }

    public void ShowNumber(int num, string spaces, int wheelNumber)
    {

        // Red numbers get a red color tag in previewsResult, black ones are padded with spaces, 19
        // is shown as "00", and anything else (for example 0) is padded with nine spaces.
        if (redNums.Contains(num)) {

            resultsLabel.text = " " + num;
            previewsResult = "<color=#ff0000ff>" + num + "</color>\n";

        }
        else if (blackNums.Contains(num)) {

            resultsLabel.text = " " + num;
            previewsResult = "     " + num + "\n";

        }
        else if (num == 19) {

            resultsLabel.text = " 00";
            previewsResult = "         00\n";

        }
        else {

            resultsLabel.text = string.Empty + num;
            previewsResult = "         " + num + "\n";

        }



        Transform temp = Instantiate(resultsAnim) as Transform;
        // The marker is parented under the object named "BetRegion", then its scale and rotation
        // are reset so that parent's transform does not distort it.
        temp.SetParent(GameObject.Find("BetRegion").transform);
        temp.transform.localScale = new Vector3(1, 1, 1);
        temp.transform.localEulerAngles = new Vector3(0, 0, 0);
        temp.GetComponentInChildren<Transform>().localScale = new Vector3(1, 1, 1);
        temp.GetComponentInChildren<Transform>().localEulerAngles = new Vector3(0, 0, 0);
        // Set after parenting so the marker sits on the winning cell's world position.
        temp.position = allNumbers[num].position;

        allResults.Add(temp);

        // 19 plays the clip named "37"; any other number plays the clip named after its board
        // cell, and a missing name throws KeyNotFoundException.
        if (num == 19)
            GetComponent<AudioSource>().clip = allClips["37"];
        else
            GetComponent<AudioSource>().clip = allClips[allNumbers[num].name];

        GetComponent<AudioSource>().Play();
        GetComponent<AudioSource>().loop = false;
        // Stays true until ClearBet resets it.
        isAnim = true;

    }

    public void ClearBet()
    {

        for (int i = 0; i < allResults.Count; i++)
        {
            Destroy(allResults[i].gameObject);
        }

        allResults.Clear();
        resultsLabel.text = string.Empty;
        isAnim = false;

    }

}
