/*
 * A lobby category button that receives the lobby and its category through SetLobby. On click it
 * clears the lobby's selection, turns on its own Image and asks the lobby to build that category's
 * game menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class CategoryBtnScript : MonoBehaviour {

	private LobbyScript lobby;
	private CategoryInfo category;

	public void SetLobby(LobbyScript script, CategoryInfo cat)
	{
		lobby = script;
		category = cat;
	}


	public void CategoryBtnClicked()
	{
		lobby.ResetCategorySelection ();
		if(GetComponent<Image>().enabled == false)
			GetComponent<Image> ().enabled = true;

		lobby.CreateGameMenu (category);

	}

	public void GameBtnClicked()
	{
		Debug.Log ("Write your logic here");
	}
}
