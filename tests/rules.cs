/*
 * Pins down the numeric and state rules behind the menu and in-game jobs: how unlocked levels
 * split into missions of 21 slots, rank and coin rewards on a win, shop and exit prompts, time
 * formatting, tutorial restart, wrap-around of indexed panels and fighters, and the air strike
 * path. Each case seeds preferences or script fields, opens the menu, a level or scene "1", runs
 * commands and waits, then checks saved values, labels and shown objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on, related cases together.</summary>
public class rules : game
{
	/// <summary>
	/// Example: with 25 unlocked, mission 1 shows 25 − 21 = 4 open slots and 17 locked ones. The
	/// mission count grows at 21 and at 42 (1, 2, then 3), and a mission above the unlocked range
	/// shows 0 open slots.
	/// </summary>
	[Theory]
	[InlineData (20, 0, 20, 1)]
	[InlineData (20, 1, 0, 1)]
	[InlineData (21, 0, 21, 2)]
	[InlineData (21, 1, 0, 2)]
	[InlineData (25, 1, 4, 2)]
	[InlineData (42, 1, 21, 3)]
	public void missions_and_level_slots_unlock_by_21s (int unlocked, int mission, int slots, int missions)
	{
		PlayerPrefs.SetInt ("levels_unlocked", unlocked);
		menu ();
		run ("canvas play_btn_presssed", "canvas mission_btn_pressed " + mission);
		Assert.Equal (slots, Enumerable.Range (1, 21).Count (i => on ("unlocked_levels_" + i)));
		Assert.Equal (21 - slots, Enumerable.Range (1, 21).Count (i => on ("locked_levels_" + i)));
		Assert.Equal (missions, Enumerable.Range (0, 3).Count (i => on ("mission_unlocked_" + i)));
	}

	[Fact]
	public void a_win_past_the_threshold_raises_the_rank_once_and_measures_the_bar_from_half_the_next ()
	{
		// Starting from rank_value 6, one win and the success effect raise current_rank to 2, show
		// the reward panel and save a bar fill of 0.25.
		PlayerPrefs.SetInt ("rank_value", 6);
		level (1);
		win ();
		run ("Ingamegui success_effect_completed", "wait 3");
		Assert.Equal (2, saved ("current_rank"));
		Assert.Equal ("2", text ("rank_number"));
		Assert.True (on ("rank_reward_show_panel"));
		Assert.Equal (0.25f, PlayerPrefs.GetFloat ("percentage"));
	}

	[Fact]
	public void winning_an_older_level_pays_the_same_coins_but_unlocks_nothing ()
	{
		PlayerPrefs.SetInt ("levels_unlocked", 5);
		level (2);
		win ();
		// Replaying level 2 still adds 8 coins (12100 → 12108), but levels_unlocked stays at 5.
		Assert.Equal (12108, saved ("total_coins"));
		Assert.Equal (5, saved ("levels_unlocked"));
		Assert.Equal (6, saved ("rank_value"));
	}

	[Fact]
	public void paid_life_with_too_few_coins_opens_the_shop_and_pauses_the_offer_until_back ()
	{
		level (1);
		// 4999 is below the paid-life cost checked here, so the shop opens instead and no coins
		// are taken.
		PlayerPrefs.SetInt ("total_coins", 4999);
		run ("Ingamegui get_Paid_Life", "Ingamegui Give_The_Life");
		Assert.True (on ("Nec_Panel"));
		// While the shop is open, 6 seconds pass without the fail panel appearing. It returns
		// within 5 seconds after Back is pressed.
		run ("wait 6");
		Assert.False (on ("level_fail_panel"));
		Assert.Equal (4999, saved ("total_coins"));
		run ("Ingamegui Back_Of_Nec_Panel_Pressed", "wait 5");
		Assert.True (on ("level_fail_panel"));
	}

	[Fact]
	public void shop_pays_the_rate_reward_once_and_offers_the_special_only_on_the_4th_opening ()
	{
		menu ();
		// Claiming the rate reward twice pays only once (12600), and its image switches to the
		// not-available sprite.
		run ("canvas nec_open", "nec_panel in_app_rate_us", "nec_panel in_app_rate_us");
		Assert.Equal (12600, saved ("total_coins"));
		Assert.Equal ("not_available_rate_us", image ("rate_us_in_app_image").sprite.name);
		for (int opening = 2; opening <= 5; opening++) {
			run ("nec_panel ok_pressed", "canvas nec_open");
			Assert.Equal (opening == 4, on ("Special_Offer_Panel"));
			if (opening != 4) continue;
			// Declining after close keeps the offer shown, while accepting hides both the offer
			// and the confirmation panel.
			run ("nec_panel Specia_Offer_Close_Btn", "nec_panel Special_No");
			Assert.True (on ("Special_Offer_Panel"));
			run ("nec_panel Specia_Offer_Close_Btn", "nec_panel Special_Yes");
			Assert.False (on ("Special_Offer_Panel"));
			Assert.False (on ("r_U_sure_Panel"));
		}
	}

	[Fact]
	public void exit_asks_whether_to_rate_once_per_session_and_keeps_the_answer ()
	{
		// With the answer at -1, the first exit asks whether to rate, and a second exit quits.
		PlayerPrefs.SetInt ("yes_no_rate_us", -1);
		menu ();
		run ("canvas exit");
		Assert.True (on ("want_to_rate"));
		run ("canvas exit");
		Assert.True (Host.quit);
		// The flag is cleared so that the final assertion reflects only the "no" answer.
		Host.quit = false;
		run ("canvas yes_or_no 1");
		Assert.True (on ("rate_us_panel"));
		Assert.Equal (1, saved ("yes_no_rate_us"));
		run ("canvas yes_or_no 0");
		Assert.Equal (0, saved ("yes_no_rate_us"));
		Assert.True (Host.quit);
	}

	[Fact]
	public void times_show_whole_minutes_and_floored_seconds_and_stop_at_the_end ()
	{
		start ("1");
		IngameGui gui = script<IngameGui> ("Ingamegui");
		// Seconds are floored: 119.6 shows as 01:59.
		gui.time_remain = 119.6f;
		gui.update_time_gui ();
		Assert.Equal ("01:59", text ("time_remain_text"));
		gui.time_remain = 125.7f;
		// The end screen shows 125.7 as 02:05. The next update_time_gui call leaves the running
		// label at 01:59, because it no longer changes after the game ends.
		gui.game_ended (true);
		Assert.Equal ("02:05", text ("game_end_total_time"));
		gui.update_time_gui ();
		Assert.Equal ("01:59", text ("time_remain_text"));
	}

	[Fact]
	public void an_unfinished_in_game_tutorial_restarts_from_step_0 ()
	{
		// A stored step of 3 counts as unfinished, so it is reset to 0 and the tutorial runs again
		// with Combo hidden.
		PlayerPrefs.SetInt ("InGame_Tut_Done", 3);
		start ("1");
		run ("wait 0.1");
		Assert.Equal (0, saved ("InGame_Tut_Done"));
		Assert.True (InGameTutorials.is_InGame_tut_running);
		Assert.False (on ("Combo"));
	}

	[Fact]
	public void promo_panels_fighters_and_fighter_images_wrap_around ()
	{
		menu ();
		// The panels cycle 1 → 2 → 0, so the third opening wraps back to panel 0.
		run ("off MoreGamesBanner", "on MoreGamesBanner");
		Assert.True (on ("games_panels_2"));
		run ("off MoreGamesBanner", "on MoreGamesBanner");
		Assert.True (on ("games_panels_0"));
		PlayerPrefs.SetInt ("character_no", 4);
		// Fighter 4 wraps forward to 1 and back to 4, which is shown as characters_3.
		run ("canvas fighter_btn_pressed", "Weapon_Selection next_weapon_btn_click");
		Assert.Equal (1, game_data.Instance.get_ist_character_no ());
		run ("Weapon_Selection prev_weapon_btn_click");
		Assert.Equal (4, game_data.Instance.get_ist_character_no ());
		Assert.True (on ("characters_3"));
		run ("wait 8");
		Assert.True (on ("FighterImages_0"));
	}

	[Fact]
	public void air_strike_flies_from_50_before_the_player_to_150_past_it ()
	{
		level (1);
		run ("on air_strike_movement");
		Transform helicopter = obj ("air_strike_movement").transform;
		Assert.Equal (-50f, helicopter.position.z);
		// The helicopter holds at z = -50 for 1.4 seconds, then reaches z = 150 within 2 more
		// seconds.
		run ("wait 1.4");
		Assert.Equal (-50f, helicopter.position.z);
		run ("wait 2");
		Assert.Equal (150f, helicopter.position.z);
	}

	[Fact]
	public void an_empty_name_is_kept_as_empty_with_rank_1 ()
	{
		start ();
		run ("wait 1.1");
		// GetInput with no argument saves an empty name, and confirming still opens the menu at
		// rank 1.
		run ("Getting_Input GetInput", "canvas back_from_info");
		Assert.Equal ("", text ("player_name"));
		Assert.Equal ("1", text ("player_rank"));
		Assert.True (on ("main_menu_panel"));
	}
}
