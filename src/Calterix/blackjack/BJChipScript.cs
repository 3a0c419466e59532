/*
 * Holds one chip's value and passes it to the game controller when the chip is clicked, toggling
 * an animator flag while hovered.
 */
using UnityEngine; using System.Collections; using System.Collections.Generic; public class BJChipScript :MonoBehaviour { public double ChipValue;
/// <summary>
/// Needs an object tagged GameController in the scene.
/// </summary>
private BJGameLogic gameLogic; void Start () { gameLogic=GameObject.FindWithTag("GameController").GetComponent<BJGameLogic>(); } void Update () {
} public void OnClicked() { gameLogic.OnChipClicked(ChipValue); } public void OnMouseHover(bool hover) { this.GetComponent<Animator>().SetBool("MouseHover",hover); }}
