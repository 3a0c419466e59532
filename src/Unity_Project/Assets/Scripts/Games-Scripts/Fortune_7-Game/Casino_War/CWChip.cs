/*
 * A chip button that reports its ChipValue to the Casino War logic when clicked and sets the
 * Animator's "MouseHover" flag while hovered.
 */
using UnityEngine;

public class CWChip : MonoBehaviour
{
    public double ChipValue;
    CasinoWarLogic gameLogic;
    void Start()
    {
        gameLogic = GameObject.FindWithTag("GameController").GetComponent<CasinoWarLogic>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnClicked()
    {
        gameLogic.OnChipClicked(ChipValue);

    }

    public void OnMouseHover(bool hover)
    {
        GetComponent<Animator>().SetBool("MouseHover", hover);

    }
}
