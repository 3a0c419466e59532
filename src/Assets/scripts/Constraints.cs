/*
 * Holds game-wide static values: object tags, wheel and ball tuning numbers, alert and button
 * text, and clip names. It also holds the red and black roulette number lists and a name-to-clip
 * audio registry played through one shared AudioSource. initAudio must run before any play call,
 * because it fills both the number lists and the dictionary. audioSource is never assigned here
 * and must be set before PlayAudioClip, PlayAudio or StopAudio run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Constraints {

	public static Dictionary<string,AudioClip> allClips;
	public static AudioClip[] allAudioClips;
	public static AudioSource audioSource;			

	public static string PlayerBallTag = "Player";
	public static string Reel3Tag = "Reel3";
	public static string Reel2Tag = "Reel2";
	public static string Reel1Tag = "Reel1";

	public static float TwBallSpeed = 8.0f;
	public static float TwBaseWheelRotation = 8.0f;
	public static float TwWheel_2_RotationSpeed = 18.0f;
	public static float TwWheel_3_RotationSpeed = 20.0f;
	public static float TwSpeedReduce = 2.0f;
	public static float TwFixWheelSpeed = 4.0f;

	public static string HISTORY_TITLE = "HISTORY";
	public static string RULES_TITLE = "RULES";
	public static string AlertTitle = "Alert !";

	public static float AlertStayTime = 2.0f;
	public static string Max_Bet_Limit_Reached_ALERT = "Max Bet Limit Reached";
	public static string Insufficient_Balance_To_Place_Bet_ALERT = "Insufficient Balance To Place Bet";
	public static string Accept_Refresh_Amount_ALERT = "Accept Refresh Amount";
	public static string Please_Select_A_Chip_ALERT = "Please select a Chip before placing bets!";
	public static string Not_Enough_Balance_ALERT = "Not Enough Balance!";
	public static string Max_Bet_Reached_Try_Another_Chip = "Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!";
	public static string PLEASE_WAIT_ALERT = "Please wait!";


	public static string SPIN_BtnName = "SPIN";
	public static string SPIN_REBET_BtnName = "SPIN & REBET";

	/// <summary>
	/// Filled only by initRedBlackList, with 18 numbers each; 0 is in neither list. ArrayLists hold
	/// boxed ints and accept repeats, so each extra initAudio call appends another full copy.
	/// </summary>
	public static ArrayList redNums = new ArrayList(); 
	public static ArrayList blackNums = new ArrayList();

	private static void initRedBlackList() {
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

	public static string SpinAudioClip = "spin";
	public static string ChipPlacedAudioClip = "click_sound";

	public static float TW_waittoStopSpinAudio = 2.0f;

	#region AUDIO_METHODS
	public static void initAudio()
	{	
		initRedBlackList();
		allClips = new Dictionary<string, AudioClip>();
		// Loads every AudioClip under a Resources folder named AudioClips and keys it by clip
		// name; two clips sharing a name make Dictionary.Add throw.
		allAudioClips = Resources.LoadAll<AudioClip>("AudioClips");
		for(int cip=0;cip < allAudioClips.Length; cip++)
		{
			allClips.Add(allAudioClips[cip].name,allAudioClips[cip]);
		}
	}

	public static void PlayAudioClip(string clipName)
	{
		// PlayOneShot layers over whatever the source is already playing; an unknown name throws
		// KeyNotFoundException.
		audioSource.PlayOneShot (allClips [clipName]);
	}

	public static void PlayAudio(string clipName)
	{
		AudioClip clip = allClips [clipName];
		audioSource.clip = clip;
		audioSource.Play ();
		// The clip keeps looping until StopAudio runs. StopAudio is an iterator, so it does
		// nothing unless started with StartCoroutine, e.g. with TW_waittoStopSpinAudio for a 2
		// second delay.
		audioSource.loop = true;
	}

	public static IEnumerator StopAudio(float wait)
	{
		yield return new WaitForSeconds(wait);
		audioSource.Stop ();
		audioSource.loop = false;
	}


	#endregion
}
