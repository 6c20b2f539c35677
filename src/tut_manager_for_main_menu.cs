/*
 * Leads a one-time tutorial over the menus by showing one hint object at a time. Each public
 * handler hides the hint just used and turns on the next: first screen, then games, share, rate
 * us, settings, settings back, then fighters. The PlayerPrefs key Tut_Done and the static
 * is_tut_running record progress. get_Pack_Play is the handler that ends the tutorial: it saves
 * Tut_Done as 1 and destroys this object.
 */
using UnityEngine;

public class tut_manager_for_main_menu : MonoBehaviour
{
	/// <summary>
	/// Static, so it is shared and can be read without a reference; it is true from Start until
	/// get_Pack_Play while Tut_Done is not 1.
	/// </summary>
	public static bool is_tut_running = false;
	public GameObject main_menu_tut_settings_btn;
	public GameObject main_menu_play_btn;
	public GameObject setting_back_btn;
	public GameObject character_Selection_Right_Left_Btn;
	public GameObject character_Selection_buy_btn;
	public GameObject character_Selection_Play_Btn;
	public GameObject character_Selection_coins_Btn;
	public GameObject character_Selection_Unlocked_Hero;
	public GameObject level_Selection_Level_Btn;
	public GameObject main_Menu_Share_Btn;
	public GameObject main_Menu_RateUs_Btn;
	public GameObject main_Menu_Games_Btn;
	public GameObject setting_Sound_Btn;
	public GameObject get_Pack_Or_Play;
	public GameObject main_menu_Fighters_btn;
	public GameObject first_Screeen;
	public GameObject main_menu_tut_story_btn;

	void Start ()
	{
		// Stores 0 on first launch so the check below has a value; any value other than 1 counts
		// as not done.
		if (!PlayerPrefs.HasKey ("Tut_Done")) 
		{
			PlayerPrefs.SetInt ("Tut_Done", 0);
		}
			
		if (PlayerPrefs.GetInt("Tut_Done") == 1)
		{
			is_tut_running = false;
			// The tutorial is already finished, so the manager turns itself off and no hints
			// appear.
			this.gameObject.SetActive (false);
		} 
		else
		{
			is_tut_running = true;
			first_Screeen.SetActive (true);
		}

	}




	public void Setting_Btn_Menu () 
	{
		main_menu_tut_settings_btn.SetActive (false);
		setting_back_btn.SetActive (true);
	}

	public void back_btn_of_setting ()
	{
		setting_back_btn.SetActive (false);
		// Closes the settings step by pointing to the fighters button, which Level_Btn then hides.
		main_menu_Fighters_btn.SetActive (true);
	}

	public void Menu_Play_Btn ()
	{
		main_menu_play_btn.SetActive (false);
		level_Selection_Level_Btn.SetActive (true);
	}

	public void Level_Btn ()
	{
		main_menu_Fighters_btn.SetActive (false);
		character_Selection_buy_btn.SetActive (true);
	}

	public void Character_Selection_Right_Left ()
	{
		character_Selection_Right_Left_Btn.SetActive (false);
		character_Selection_buy_btn.SetActive (true);
	}

	public void Character_Selection_Buy_Pressed ()
	{
		character_Selection_buy_btn.SetActive (false);
	}

	public void Get_More_Coins_Back_Pressed ()
	{
		character_Selection_coins_Btn.SetActive (true);
	}

	public void Character_Selection_Coins ()
	{
		character_Selection_coins_Btn.SetActive (false);
	}	

	public void first_Screen_Clicked ()
	{
		first_Screeen.SetActive (false);
		main_Menu_Games_Btn.SetActive (true);
	}

	public void story_btn_clicked ()
	{
		main_menu_tut_story_btn.SetActive (false);
	}

	public void story_Screen_end ()
	{
		
	}

	public void games_Btn_Clicked ()
	{
		main_Menu_Games_Btn.SetActive (false);
		main_Menu_Share_Btn.SetActive (true);
	}

	public void share_click ()
	{
		main_Menu_Share_Btn.SetActive (false);
		main_Menu_RateUs_Btn.SetActive (true);
	}
	 
	public void Rate_Us_Clicked ()
	{
		main_Menu_RateUs_Btn.SetActive (false);
		main_menu_tut_settings_btn.SetActive (true);
	}

	public void Unlocked_Hero ()
	{
		character_Selection_Unlocked_Hero.SetActive (true);
	}

	public void character_Selection_Play_Game ()
	{
		character_Selection_Unlocked_Hero.SetActive (false);
		character_Selection_Play_Btn.SetActive (true);
	}

	public void Character_Selection_Play_Pressed ()
	{
		character_Selection_Play_Btn.SetActive (false);
		main_menu_play_btn.SetActive (true);
	}

	public void Just_Hide_CharacterSelection_Unlocked ()
	{
		character_Selection_buy_btn.SetActive (false);

		character_Selection_Unlocked_Hero.SetActive (false);
	}
		
	public void get_Pack_Play ()
	{
		get_Pack_Or_Play.SetActive (false);
		is_tut_running = false;
		// Saving 1 makes every later Start skip the tutorial; the object is destroyed rather than
		// only hidden.
		PlayerPrefs.SetInt ("Tut_Done", 1);
		Destroy (this.gameObject);
	}

	public void Setting_Sound_Clicked ()
	{
		setting_Sound_Btn.SetActive (false);
		setting_back_btn.SetActive (true);
	}
}
