/*
 * Shows an unlocked or a locked marker for each level slot of the selected mission, based on the
 * saved unlock level.
 */
using UnityEngine;

public class level_selection_locking : MonoBehaviour 
{
	private int levels_unlocked = 1;
	private int mission_selected;
	public GameObject[] unlocked_levels;
	public GameObject[] locked_levels;
	void OnEnable()
	{
		levels_unlocked = game_data.Instance.get_level_no ();
		mission_selected = main_menu_1.mission_no;
		int level_rem = 0;

		// The current mission opens levels_unlocked % levels_in_mission slots, later missions
		// none, and earlier ones levels_unlocked, enough for all.
		if (levels_unlocked / mission_sel_locking.levels_in_mission == mission_selected) {
			level_rem = levels_unlocked % mission_sel_locking.levels_in_mission;
		} else if(levels_unlocked / mission_sel_locking.levels_in_mission < mission_selected) {
			level_rem = 0;
		} else {
			level_rem = levels_unlocked;
		}

		// Slots use indices 1 to levels_in_mission.
		for (int i=1; i<=mission_sel_locking.levels_in_mission; i++) {
			if (i <= level_rem) {
				unlocked_levels [i].SetActive (true);
			} else {
				unlocked_levels [i].SetActive (false);
			}

			if (i > level_rem) {
				locked_levels [i].SetActive (true);
			} else {
				locked_levels [i].SetActive (false);
			}
	}
	}
}
