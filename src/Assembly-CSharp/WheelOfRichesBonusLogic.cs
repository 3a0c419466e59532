/*
 * Runs the bonus slot reel. ActivateBonus(true) shows the button and builds a 20-slot column whose
 * last slot shows the multiplier named by SetBonusValue. SetBonusValue must therefore be called
 * first. BonusSpin starts the scroll in Update. When the reel reaches its target, StopReel waits
 * two seconds, asks the game logic to set the win amount, and puts the reel back where it started.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class WheelOfRichesBonusLogic : MonoBehaviour
{
    public Button btnBonus;
    public GameObject slotMachine;
    public Transform reel;

    public GameObject pfSlot;

    public Image screenText;
    public Image multiplierText;

    public Sprite[] multiplierSprites;

    /// <summary>
    /// Only the length (20) is used, for the slot count and the scroll distance.
    /// </summary>
    GameObject[] Slots = new GameObject[20];

    private float targetPosition;
    private Vector3 previousPos;

    /// <summary>
    /// Vertical spacing between slots in the reel's local units.
    /// </summary>
    float offset = 100;

    float spinSpeed = 1000;
    float curSpinSpeed = 500;
    float reboundAmount = 5;

    WheelOfRichesLogic gameLogic;

    bool spinning;

    private string bonusValue = string.Empty;

    AudioSource audioSrc;

    // Use this for initialization
    void Start()
    {
        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<WheelOfRichesLogic>();
        audioSrc = GetComponent<AudioSource>();
        // With 20 slots and offset 100, targetPosition is -1 * 19 * 100 = -1900.
        targetPosition = -1 * (Slots.Length - 1) * offset;
        previousPos = reel.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (spinning)
        {
            if (!audioSrc.isPlaying)
            {
                audioSrc.loop = true;
                audioSrc.Play();
            }
            // Speed eases from 500 toward 1000. The reel then moves down toward -1895 (target plus
            // the 5 rebound).
            curSpinSpeed = Mathf.Lerp(curSpinSpeed, spinSpeed, Time.deltaTime);
            reel.localPosition = new Vector3(reel.localPosition.x, Mathf.MoveTowards(reel.localPosition.y, targetPosition + reboundAmount, curSpinSpeed * Time.deltaTime), reel.localPosition.z);
            // StopReel sets spinning to false before its first yield, so this branch starts only
            // one coroutine per spin.
            if (reel.localPosition.y <= targetPosition + reboundAmount)
            {
                StartCoroutine(StopReel());

            }
        }
    }

    IEnumerator StopReel()
    {
        spinning = false;
        if (audioSrc.isPlaying)
        {
            audioSrc.Stop();
        }
        curSpinSpeed = 0;
        yield return new WaitForSeconds(2);
        gameLogic.SetWinAmount();

        // World position saved by Start or ActivateBonus. Restoring it makes the reel ready for
        // the next spin.
        reel.transform.position = previousPos;
    }

    /// <summary>
    /// Ignored while a spin is running. The button is hidden so it cannot be pressed again
    /// mid-spin.
    /// </summary>
    public void BonusSpin()
    {
        if (!spinning)
        {
            spinning = true;
            btnBonus.gameObject.SetActive(false);
        }
    }

    public void ActivateBonus(bool bEnabled)
    {
        btnBonus.gameObject.SetActive(bEnabled);
        slotMachine.SetActive(bEnabled);
        if (bEnabled)
        {
            GenerateNewReel();
        }

        // Saves the reel's current world position as the point StopReel returns to.
        previousPos = reel.transform.position;
    }

    void GenerateNewReel()
    {
        RemovePreviousReel();

        if (Slots.Length > 0)
        {
            for (int i = 0; i < Slots.Length; i++)
            {
                GameObject newSlot = Instantiate(pfSlot, Vector3.zero, Quaternion.identity) as GameObject;
                newSlot.transform.SetParent(reel.transform);
                newSlot.transform.localScale = Vector3.one;
                newSlot.name = "Slot " + i.ToString();
                // Slot i sits at local y = i * 100, so the last slot at 1900 balances the reel's
                // travel to -1900 and ends in view.
                newSlot.transform.localPosition = new Vector3(reel.transform.localPosition.x, i * offset, reel.transform.localPosition.z);

                Image slotImage = newSlot.GetComponentInChildren<Image>();
                // If no sprite in multiplierSprites has the bonusValue name, the last slot keeps
                // the prefab's own sprite.
                if (i == Slots.Length - 1)
                {
                    //Swap out with multiplier value
                    for (int j = 0; j < multiplierSprites.Length; j++)
                    {
                        if (multiplierSprites[j].name == bonusValue)
                        {
                            slotImage.sprite = multiplierSprites[j];
                        }
                    }
                }
                else
                {
                    slotImage.sprite = GetRandomSlotIcon();
                }
            }
        }
    }

    Sprite GetRandomSlotIcon()
    {
        // The int version of Random.Range excludes 7, so it returns 0 to 6 and multiplierSprites
        // needs at least 7 entries.
        int rand = UnityEngine.Random.Range(0, 7);
        return multiplierSprites[rand];
    }

    /// <summary>
    /// Destroys the parent of every Image under the reel, which is each slot instance when the
    /// Image is a direct child of the slot root. Destroy takes effect at the end of the frame.
    /// </summary>
    void RemovePreviousReel()
    {
        Image[] reelImages = reel.transform.GetComponentsInChildren<Image>();

        for (int i = 0; i < reelImages.Length; i++)
        {
            //Destroy slot game object
            Destroy(reelImages[i].transform.parent.gameObject);
        }
    }

    public void SetBonusValue(string bonus)
    {
        bonusValue = bonus;
    }
}
