/*
 * Shows a wheel result. Start builds two lookups: one pairs each number object with its bet region
 * by index, and one maps clip names to the audio clips loaded from the "WheelofRichesAudio"
 * resources folder. ShowNumber writes a colored label, puts a marker animation over the winning
 * number and plays that number's clip. ClearBet destroys the markers collected in allResults and
 * empties the label. Start must run before ShowNumber.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class WheelOfRichesResults : MonoBehaviour
{
		public Transform resultsAnim; 
		public Transform[] allNumbers; 
	    public AudioClip[] allAudioClips;
	    public WheelOfRichesBetRegion[] allBetsInfo; 
 	    public Text resultsLabel; 
		List<Transform> allResults; 
	    Dictionary<string, AudioClip> allClips;
	
	    void Start()
	    {
		    // Any bet regions assigned in the inspector are replaced here, so allBetsInfo[i]
		    // always belongs to allNumbers[i] and a result number indexes both arrays directly.
		    allBetsInfo = new WheelOfRichesBetRegion[allNumbers.Length];
	        for (int i = 0; i < allNumbers.Length; i++)
		    {
			     allBetsInfo[i] = allNumbers[i].GetComponent<WheelOfRichesBetRegion>();
	        }
	    	allResults = new List<Transform>();
	    	allClips = new Dictionary<string, AudioClip>();
			allAudioClips = Resources.LoadAll<AudioClip>("WheelofRichesAudio");
	        for (int i = 0; i < allAudioClips.Length; i++)
		    {
		    	// Dictionary.Add throws if two loaded clips share a name.
		    	allClips.Add(allAudioClips[i].name, allAudioClips[i]);
	        }
	    }
	    
	    /// <summary>
	    /// Zero is shown in green, 37 as "S" and 38 as "B". Other numbers take the color of their
	    /// region's betColor. A color other than the four tested leaves the label as it was.
	    /// </summary>
	    public void ShowNumber(int num, string spaces)
	    {
		    if (num == 0)
		    {
				resultsLabel.text = "<color=#00FF00>"+num+"</color>\n";
			}
			else if (num == 37)
			{
				resultsLabel.text = "<color=#FFFFFF>S</color>\n";
			}
			else if (num == 38)
			{
				resultsLabel.text = "<color=#FFFFFF>B</color>\n";
			}
		    else if (allBetsInfo[num].betColor == WheelOfRichesBetRegion.NumberColor.RED)
		    {
				resultsLabel.text = "<color=#FF3535>"+num+"</color>\n";
 			}
		    else if (allBetsInfo[num].betColor == WheelOfRichesBetRegion.NumberColor.YELLOW)
		    {
		 		resultsLabel.text = "<color=#FFFF00>"+num+"</color>\n";
 			}
		    else if (allBetsInfo[num].betColor == WheelOfRichesBetRegion.NumberColor.CYAN)
 		    {
		 		resultsLabel.text = "<color=#00FFFF>"+num+"</color>\n";
 			}
		    else if (allBetsInfo[num].betColor == WheelOfRichesBetRegion.NumberColor.PINK)
		    {
		 		resultsLabel.text = "<color=#FF69B4>"+num+"</color>\n";
 			}
			// Numbers 37 and 38 get no marker, but they still play a sound below.
			if (num != 37 && num != 38)
			{					
				Transform temp = Instantiate(resultsAnim); 
				temp.SetParent(allNumbers[num]); 
				temp.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
				temp.GetComponentInChildren<Transform>().localScale = new Vector3(0.5f, 0.5f, 1f);
				temp.transform.position = allNumbers[num].position; 
				allResults.Add(temp);
			}
		    // The clip is found by the number object's game object name. A name with no loaded
		    // clip throws KeyNotFoundException.
		    GetComponent<AudioSource>().clip = allClips[allNumbers[num].name];
		    GetComponent<AudioSource>().Play();

	    }
	    
	    public void ClearBet()
	    {
	        for (int i = 0; i < allResults.Count; i++)
	        {
		        Destroy(allResults[i].gameObject);
 	        }
	        allResults.Clear();
	        resultsLabel.text = string.Empty;
	    }
}
