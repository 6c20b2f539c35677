using UnityEngine;

/// <summary>
/// Fighter selection panel. Next and previous step through the characters, wrapping at both ends,
/// and save the choice that game_data.get_ist_character_no reads.
/// </summary>
public class weapon_selection : MonoBehaviour
{
	public characer_selection_env character_env;

	void OnEnable ()
	{
		make_character_enable ();
	}

	public void next_weapon_btn_click ()
	{
		choose (game_data.Instance.get_ist_character_no () % character_env.characters.Length + 1);
	}

	public void prev_weapon_btn_click ()
	{
		int count = character_env.characters.Length;
		choose ((game_data.Instance.get_ist_character_no () + count - 2) % count + 1);
	}

	void choose (int character_no)
	{
		PlayerPrefs.SetInt ("character_no", character_no);
		character_env.make_charater_on (character_no - 1);
	}

	/// <summary>
	/// Hides the characters while the coin shop is open (main_menu_1.nec_open).
	/// </summary>
	public void make_character_disable ()
	{
		character_env.make_allcharater_off ();
	}

	/// <summary>
	/// Shows the chosen character again (nec_selection.ok_pressed).
	/// </summary>
	public void make_character_enable ()
	{
		character_env.make_charater_on (game_data.Instance.get_ist_character_no () - 1);
	}
}
