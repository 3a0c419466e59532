/*
 * Shows each reel's winning number as it lands, marks it on the number grid and archives finished
 * rounds into three history columns. GetResultToShowOnText is called once per reel with unused
 * reels left at -1. Each call writes one result text, plays that number's clip and places a marker
 * prefab, and the values collect tab-separated in tempWinResult. ClearBet, the refresh action,
 * moves the round into history through AddPreviousResultToText, which recolours red numbers and
 * keeps a capped list per reel, and then destroys the markers. Instance is the single instance set
 * in Awake.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class TW_ShowResults : MonoBehaviour
{
    public static TW_ShowResults Instance;

    [Serializable]
    public class ShowResultsUI
    {
        public int prevMsgCount;
        public string tempWinResult;
        public string[] tempShowresult = new string[3];

        public Transform resultsAnim;
        public Transform numParent;
        public Transform[] allNumbers;

        public Text[] winResultUITxt = new Text[3];
        public Text[] prevResultUITxt = new Text[3];

        public TW_AllBetsButton[] allBetsInfo;
    }

    // field used to store current result to show on top of the winning number while refresh
    ArrayList storeResult_0 = new ArrayList();
    ArrayList storeResult_1 = new ArrayList();
    ArrayList storeResult_2 = new ArrayList();

    [SerializeField]
    Transform ResultShowparentGo;
    List<Transform> allResults;

    public ShowResultsUI showResultsUI;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        Constraints.initAudio();
        Constraints.audioSource = GetComponent<AudioSource>();
        // Number value and grid child index are the same: child i is the transform and bet button
        // used for value i. The children must therefore be ordered by number.
        showResultsUI.allNumbers = new Transform[showResultsUI.numParent.childCount];
        showResultsUI.allBetsInfo = new TW_AllBetsButton[showResultsUI.numParent.childCount];
        for (int i = 0; i < showResultsUI.allNumbers.Length; i++)
        {
            showResultsUI.allNumbers[i] = showResultsUI.numParent.GetChild(i);
            showResultsUI.allBetsInfo[i] = showResultsUI.numParent.GetChild(i).GetComponent<TW_AllBetsButton>();
        }        

        showResultsUI.prevMsgCount = 0;

        allResults = new List<Transform>();
    }

    /// <summary>
    /// The -1 defaults choose which slot is written. Only reel1 given fills slot 0, reel2 without
    /// reel3 fills slot 1, and all three given fill slot 2.
    /// </summary>
    public void GetResultToShowOnText(int reel1 = -1, int reel2 = -1, int reel3 = -1)
    {
        string string1 = string.Empty;
        // Single digits are padded to three characters, with trailing spaces for reel 1 and
        // leading spaces for reels 2 and 3. So 7 becomes "7  " or "  7".
        if (reel1 < 10)
        {
            string1 = reel1.ToString() + "  ";
        }
        else
        {
            string1 = reel1.ToString();
        }

        string string2 = string.Empty;
        if (reel2 < 10)
        {
            string2 = "  " + reel2.ToString();
        }
        else
        {
            string2 = reel2.ToString();
        }

        string string3 = string.Empty;
        if (reel3 < 10)
        {
            string3 = "  " + reel3.ToString();
        }
        else
        {
            string3 = reel3.ToString();
        }

        if (reel2 == -1)
        {
            Constraints.PlayAudioClip(showResultsUI.allNumbers[reel1].name);
            showResultsUI.winResultUITxt[0].text = string1;
            // The first two slots add a tab after the value, so a round such as 7, 23, 5 splits
            // later into exactly three parts.
            showResultsUI.tempWinResult = showResultsUI.tempWinResult + string1 + "\t";
        }
        else if (reel3 == -1)
        {
            Constraints.PlayAudioClip(showResultsUI.allNumbers[reel2].name);
            showResultsUI.winResultUITxt[1].text = string2;
            showResultsUI.tempWinResult = showResultsUI.tempWinResult + string2 + "\t";
        }
        else
        {
            Constraints.PlayAudioClip(showResultsUI.allNumbers[reel3].name);
            showResultsUI.winResultUITxt[2].text = string3;
            showResultsUI.tempWinResult = showResultsUI.tempWinResult + string3;
        }
        
        Transform tempChip = Instantiate(showResultsUI.resultsAnim);
        tempChip.SetParent(ResultShowparentGo);
        tempChip.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        tempChip.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
        // The marker goes 0.02 above the number of the latest reel given, checked from reel 3
        // downward.
        if (reel3 > -1)
        {
            tempChip.transform.position = new Vector3(showResultsUI.allNumbers[reel3].position.x, showResultsUI.allNumbers[reel3].position.y + 0.02f, showResultsUI.allNumbers[reel3].position.z);
        }
        else if (reel2 > -1)
        {
            tempChip.transform.position = new Vector3(showResultsUI.allNumbers[reel2].position.x, showResultsUI.allNumbers[reel2].position.y + 0.02f, showResultsUI.allNumbers[reel2].position.z);

        }
        else
        {
            tempChip.transform.position = new Vector3(showResultsUI.allNumbers[reel1].position.x, showResultsUI.allNumbers[reel1].position.y + 0.02f, showResultsUI.allNumbers[reel1].position.z);

        }
        // Kept so ClearBet can destroy every marker of the round.
        allResults.Add(tempChip);
    }

    /// <summary>
    /// Rebuilds tempShowresult from the tab-separated round. int.Parse accepts the padding spaces.
    /// Below 10, the first value gets one space on each side and the others get two leading spaces.
    /// Red numbers are wrapped in a rich text red color tag, and 37 is shown as 00.
    /// </summary>
    void ShowColorResult(string winResult)
    {
        string[] resultText = Regex.Split(winResult, "\t");
        int response = -1;
        string string1 = string.Empty;
        string string2 = string.Empty;
        int count = 0;

        // Cleared first so a shorter round leaves no stale text from the previous one.
        for (int i = 0; i < showResultsUI.tempShowresult.Length; i++)
        {
            showResultsUI.tempShowresult[i] = string.Empty;
        }

        foreach (string s in resultText)
        {
            response = int.Parse(s);
            if (count == 0 && response < 10)
            {
                string2 = " " + response + " ";
            }
            else if (count == 1 && response < 10)
            {
                string2 = "  " + response;
            }
            else if (count == 2 && response < 10)
            {
                string2 = "  " + response;
            }
            else
            {
                string2 = response.ToString();
            }

            if (Constraints.redNums.Contains(response))
            {
                showResultsUI.tempShowresult[count] = "<color=#ff0000ff>" + string2 + "</color>";
            }
            else if (Constraints.blackNums.Contains(response))
            {
                showResultsUI.tempShowresult[count] = string2;
            }
            else if (response == 37)
            {
                showResultsUI.tempShowresult[count] = "00";
            }
            else
            {
                showResultsUI.tempShowresult[count] = string2;
            }
            count++;
        }
    }

    public void AddPreviousResultToText()
    {


        // Caps the history. Above 20 entries, the oldest entry of each reel list is dropped.
        if (showResultsUI.prevMsgCount > 20)
        {
            storeResult_0.RemoveRange(0, 1);
            storeResult_1.RemoveRange(0, 1);
            storeResult_2.RemoveRange(0, 1);
            showResultsUI.prevMsgCount -= 1;
        }

        // An empty first slot means there is no new round, so nothing is archived. This also keeps
        // a repeated call from adding a blank row.
        if (showResultsUI.winResultUITxt[0].text.Length > 0)
        {
            
            ShowColorResult(showResultsUI.tempWinResult);
            storeResult_0.Add(showResultsUI.tempShowresult[0] + "\n");
            storeResult_1.Add(showResultsUI.tempShowresult[1]+ "\n");
            storeResult_2.Add(showResultsUI.tempShowresult[2] + "\n");
        }

        for (int i = 0; i < showResultsUI.prevResultUITxt.Length; i++)
            showResultsUI.prevResultUITxt[i].text = string.Empty;
        
        // Each pass prepends the next entry, so newer rounds end on top. Entries A then B give B,
        // then A, then the extra line breaks.
        for (int i = 0; i < storeResult_0.Count; i++)
            showResultsUI.prevResultUITxt[0].text = storeResult_0[i] + showResultsUI.prevResultUITxt[0].text + "\n";
        
        for (int i = 0; i < storeResult_1.Count; i++)
            showResultsUI.prevResultUITxt[1].text = storeResult_1[i] + showResultsUI.prevResultUITxt[1].text + "\n";
        
        for (int i = 0; i < storeResult_2.Count; i++)
            showResultsUI.prevResultUITxt[2].text = storeResult_2[i] + showResultsUI.prevResultUITxt[2].text + "\n";


        // Cleared last, after the round has been archived, ready for the next spin.
        for (int i = 0; i < showResultsUI.winResultUITxt.Length; i++)
        {
            showResultsUI.winResultUITxt[i].text = string.Empty;
        }
    }

    //Refresh button function
    public void ClearBet()
    {
        // Must run before tempWinResult is cleared below, since archiving reads it.
        AddPreviousResultToText();
        TW_BallSpinManager.Instance.CommonDeactiveHilightUI();
        for (int i = 0; i < allResults.Count; i++)
        {
            Destroy(allResults[i].gameObject);
        }
        showResultsUI.tempWinResult = string.Empty;
        allResults.Clear();

    }
}
