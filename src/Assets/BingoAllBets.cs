/*
 * Click handler that, on a right mouse press while the game logic's table1 is interactable,
 * branches on this component's table number, 1 to 6.
 */
using UnityEngine;

public class BingoAllBets : MonoBehaviour {

	private NetworkManager networkManager;
	private BingoGameLogic gameLogic;
	public int table;
	// Use this for initialization
	void Awake () {
		// Resolved in Awake by the GameController tag, so it is set before Start.
		gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<BingoGameLogic>();
	}

	void Start () {
		networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
	}

	public void OnClick() {
		// GetMouseButtonDown(1) is true only in the frame the right button goes down.
		if (Input.GetMouseButtonDown(1) && gameLogic.table1.interactable) {
			if (table == 1) {
			
			}
			else if (table == 2) {
		
			}
			else if (table == 3) {

			}
			else if (table == 4) {

			}
			else if (table == 5) {

			}
			else if (table == 6) {

			}
		}
	}
}
