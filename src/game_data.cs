using UnityEngine;

/// <summary>
/// The player's data shared by both scenes: the name and rank shown in the menu, the level being
/// played, the newest unlocked level and the chosen fighter.
/// </summary>
public class game_data
{
	static game_data instance;

	public static game_data Instance
	{
		get {
			if (instance == null) {
				instance = new game_data ();
			}
			return instance;
		}
	}

	public string Player_name = PlayerPrefs.GetString ("name");
	public string player_rank = PlayerPrefs.GetInt ("current_rank", 1).ToString ();

	/// <summary>
	/// The level being played, set by main_menu_1.level_btn_pressed and IngameGui.next_btn_pressed.
	/// </summary>
	public int level_no;

	/// <summary>
	/// The newest unlocked level, saved under the key mission_sel_locking reads. 1 when nothing is
	/// saved.
	/// </summary>
	public int get_level_no ()
	{
		return PlayerPrefs.GetInt ("levels_unlocked", 1);
	}

	public void set_level_no (int level)
	{
		PlayerPrefs.SetInt ("levels_unlocked", level);
	}

	/// <summary>
	/// The chosen fighter, 1 to 4, saved by weapon_selection.
	/// </summary>
	public int get_ist_character_no ()
	{
		return PlayerPrefs.GetInt ("character_no", 1);
	}
}
