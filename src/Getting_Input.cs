/*
 * Saves the given name to PlayerPrefs and game_data, resetting rank to 1.
 */
using UnityEngine;

public class Getting_Input : MonoBehaviour
{

	public void GetInput (string data)
	{
		PlayerPrefs.SetString ("name", data);
		game_data.Instance.Player_name = data;
		PlayerPrefs.SetInt ("current_rank",1);
		game_data.Instance.player_rank = "1";

	}

}
