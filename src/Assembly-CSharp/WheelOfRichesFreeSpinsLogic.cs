/*
 * Connects the free-spins button to the wheel. ActivateFreeSpins stores the spin count on the
 * wheel and shows the button. Spin hides the button and starts rotation. The wheel calls
 * PlaySound, StopSound and CheckIfFreeSpinWheelHasStop, and the last of these passes the spin
 * count to the main game logic.
 */
using UnityEngine;
using UnityEngine.UI;

public class WheelOfRichesFreeSpinsLogic : MonoBehaviour
{
    public WheelOfRichesFreeSpins freeSpins;

    public Button btnFreeSpin;

    public Image screenText;
    public Image background;

    private WheelOfRichesLogic gameLogic;

    private bool activeFreeSpins;

    private AudioSource audioSrc;

    void Start()
    {
        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<WheelOfRichesLogic>();
        audioSrc = GetComponent<AudioSource>();
    }

    void Update()
    {

    }

    /// <summary>
    /// The count is stored on the wheel, which uses it to pick the stop segment, so set it before
    /// Spin.
    /// </summary>
    public void ActivateFreeSpins(bool bEnabled, int spinsCount)
    {
        freeSpins.SpinsCount = spinsCount;
        activeFreeSpins = bEnabled;

        btnFreeSpin.gameObject.SetActive(bEnabled);
    }

    public void SetFreeSpinsResult(int fsResult, double fsWin, int fsRemaining)
    {
    }

    /// <summary>
    /// Does nothing unless ActivateFreeSpins(true) was called.
    /// </summary>
    public void Spin()
    {
        if (activeFreeSpins)
        {
            btnFreeSpin.gameObject.SetActive(false);
            freeSpins.StartRotating();
        }
    }

    /// <summary>
    /// Starts the looping clip only if it is not already playing, so repeated calls do not restart
    /// it.
    /// </summary>
    public void PlaySound()
    {
        if (!audioSrc.isPlaying)
        {
            audioSrc.loop = true;
            audioSrc.Play();
        }
    }

    public void StopSound()
    {
        if (audioSrc.isPlaying)
        {
            audioSrc.Stop();
        }
    }

    public void CheckIfFreeSpinWheelHasStop()
    {
        gameLogic.OnFreeSpinsStop(freeSpins.SpinsCount);
    }
}
