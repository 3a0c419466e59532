/*
 * When the free-spin wheel is stopping and this trigger meets the child named after the current
 * spin count, it sets the result flag. It then blinks that child's Image every 0.3 seconds for two
 * seconds and leaves it hidden. The parent must carry WheelOfRichesFreeSpins.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class WheelofRichesFSCursorDetection : MonoBehaviour
{
	WheelOfRichesFreeSpins freeSpins;
	Image blinksprite;

	// Use this for initialization
	void Start()
	{
		freeSpins = transform.parent.GetComponent<WheelOfRichesFreeSpins>();	
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.name == freeSpins.SpinsCount.ToString() && freeSpins.StopRotation)
		{
			freeSpins.ShowResult = true;

			blinksprite = col.gameObject.GetComponent<Image>();

			StartBlinking();
		}
	}

	void StartBlinking()
	{
		// Both coroutines are started by name, so StopBlinking can stop BlinkSprite with the same
		// string.
		StartCoroutine("BlinkSprite");
		StartCoroutine("StopBlinking");
	}
	
	IEnumerator BlinkSprite ()
	{
		while (true) 
		{
		    blinksprite.enabled = true;
			yield return new WaitForSeconds(.3f);

			blinksprite.enabled = false;
			yield return new WaitForSeconds(.3f);
		}
	}
	
	IEnumerator StopBlinking ()
	{
		yield return new WaitForSeconds(2);
		
		StopCoroutine("BlinkSprite");
		
		blinksprite.enabled = false;
	}
}
