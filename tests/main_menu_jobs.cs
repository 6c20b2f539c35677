/*
 * Drives the main menu end to end and checks what each player-facing job leaves behind: shown
 * objects, label text, button sprites, saved preferences, log entries and the quit flag. Each test
 * begins either at a fresh launch through start() or directly at the menu through menu(), then
 * passes command strings to run, mostly an object name, a method name and an optional argument,
 * with "wait" steps so that timed steps can finish. Preferences written before a second start()
 * show what a later launch reads back.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>One test a main menu job, through the example's scenes.</summary>
public class main_menu_jobs : game
{
	[Fact]
	public void start_shows_the_splash_then_the_info_panel_coins_and_fighter_images ()
	{
		start ();
		Assert.True (on ("Splash_Screen"));
		// 12100 is the starting coin balance, and the shop and reward tests below measure their
		// changes from it.
		Assert.Equal ("12100", text ("coins_text"));
		Assert.True (on ("FighterImages_1"));
		// At 1.1 seconds, a first launch with no saved name expects the info panel instead of the
		// main menu.
		run ("wait 1.1");
		Assert.True (on ("get_info_panel"));
		Assert.False (on ("main_menu_panel"));
		run ("wait 1");
		Assert.False (on ("Splash_Screen"));
		// By 3.1 seconds the splash is gone and the fighter image has moved one step on, with
		// image 1 hidden.
		run ("wait 1");
		Assert.True (on ("FighterImages_2"));
		Assert.False (on ("FighterImages_1"));
	}

	[Fact]
	public void player_info_is_entered_once_and_loaded_on_later_launches ()
	{
		start ();
		// The name is typed and then confirmed, and a first entry starts at rank 1.
		run ("wait 1.1", "Getting_Input GetInput Bob", "canvas back_from_info");
		Assert.Equal ("Bob", text ("player_name"));
		Assert.Equal ("1", text ("player_rank"));
		Assert.True (on ("main_menu_panel"));
		// These values are saved before the second start(), so the relaunch must read rank 3 and
		// the 0.5 bar fill from preferences, and it skips the info panel because a name is already
		// stored.
		PlayerPrefs.SetInt ("current_rank", 3);
		PlayerPrefs.SetFloat ("percentage", 0.5f);
		start ();
		run ("wait 1.1");
		Assert.False (on ("get_info_panel"));
		Assert.Equal ("Bob", text ("player_name"));
		Assert.Equal ("3", text ("player_rank"));
		Assert.Equal (0.5f, image ("rank_bar").fillAmount);
	}

	[Fact]
	public void music_and_sound_toggles_are_saved_and_mute ()
	{
		menu ();
		// One click on each toggle from the defaults saves Music as "yes", switches the music
		// sprite to image_2 and mutes the music source.
		run ("on setting_menu_panel", "canvas music_clicked music_btn", "canvas sound_clicked sound_btn");
		Assert.Equal ("yes", PlayerPrefs.GetString ("Music"));
		Assert.Equal ("image_2", image ("music_btn").sprite.name);
		Assert.True (script<AudioSource> ("music").mute);
		// While sound is toggled off, asking for the coin sound must leave no "sound coin_sound"
		// entry in the log.
		run ("music play_coin_sound");
		Assert.DoesNotContain ("sound coin_sound", log);
		// A second click on each toggle brings back image_1, unmutes the music and lets the coin
		// sound through.
		run ("canvas music_clicked music_btn", "canvas sound_clicked sound_btn", "music play_coin_sound");
		Assert.Equal ("image_1", image ("sound_btn").sprite.name);
		Assert.False (script<AudioSource> ("music").mute);
		Assert.Contains ("sound coin_sound", log);
		// Music is toggled a third time before the relaunch, so the restored sprites must come
		// from saved preferences: image_2 for music and image_1 for sound.
		run ("canvas music_clicked music_btn");
		start ();
		run ("on setting_menu_panel");
		Assert.Equal ("image_2", image ("music_btn").sprite.name);
		Assert.Equal ("image_1", image ("sound_btn").sprite.name);
	}

	[Fact]
	public void play_shows_the_unlocked_mission_and_level_and_back_returns ()
	{
		menu ();
		// With the default progress, mission 0 and level slot 1 are open, while mission 1 and slot
		// 2 stay locked.
		run ("canvas play_btn_presssed");
		Assert.False (on ("main_menu_panel"));
		Assert.True (on ("mission_unlocked_0"));
		Assert.True (on ("mission_locked_1"));
		Assert.True (on ("unlocked_levels_1"));
		Assert.True (on ("locked_levels_2"));
		run ("canvas back_of_level_selection_pressed");
		Assert.True (on ("main_menu_panel"));
		Assert.False (on ("level_selection_panel"));
	}

	[Fact]
	public void level_button_loads_scene_1_with_that_level_through_the_loading_panel ()
	{
		menu ();
		run ("canvas play_btn_presssed", "canvas level_btn_pressed 3");
		var shown = new List<string> ();
		// Each pass records the loading label and then advances one frame, until the active scene
		// is no longer main_menu.
		while (scene () == "main_menu") {
			shown.Add (text ("percentage_loaded"));
			Host.frame ();
		}
		Assert.Contains ("0%", shown);
		// The bar reads 0% at some point, holds 99% for exactly 15 frames and shows "Done" on the
		// last frame before the scene changes.
		Assert.Equal (15, shown.FindAll (t => t == "99%").Count);
		Assert.Equal ("Done", shown[^1]);
		Assert.Equal (3, game_data.Instance.level_no);
		Assert.True (on ("Ingamegui"));
	}

	[Fact]
	public void exit_shows_the_rate_popup_then_after_rating_the_share_panel_then_quits ()
	{
		menu ();
		// The first exit opens the rate panel, and only after rating does a second exit open the
		// share panel. The game quits only when that panel is closed.
		run ("canvas exit");
		Assert.True (on ("rate_us_panel"));
		run ("canvas rate_us_main_menu");
		Assert.Contains ("OpenURL " + links.rate_us_link, log);
		run ("canvas exit");
		Assert.True (on ("share_panel"));
		Assert.False (Host.quit);
		run ("canvas close_share_btn");
		Assert.True (Host.quit);
	}

	[Fact]
	public void more_games_facebook_and_share_open_their_hosts ()
	{
		menu ();
		run ("canvas more_game_pressed", "canvas fb_link", "canvas simple_share");
		// The three links are logged in the order they were clicked.
		Assert.Equal (new[] { "OpenURL " + links.more_games_link, "OpenURL " + links.fb_link, "share sheet asked for" }, log.GetRange (log.Count - 3, 3));
	}

	[Fact]
	public void coin_shop_shows_packs_sends_them_to_billing_pays_the_rate_reward_and_restores_the_fighter ()
	{
		menu ();
		run ("canvas fighter_btn_pressed", "canvas nec_open");
		Assert.Equal ("5000", text ("pack_coins_text_fields_0"));
		Assert.Equal ("9.99", text ("pack_price_text_fields_3"));
		Assert.Equal ("12100", text ("coins_value"));
		Assert.False (on ("characters_0"));
		// Both packs reach billing unpaid, as cash_pack_1 and SPECIAL_OFFER, without changing the
		// balance.
		run ("nec_panel buy_coins_pack_one", "nec_panel buy_coins_pack_fifth");
		Assert.Contains ("purchase cash_pack_1: unpaid", log);
		Assert.Contains ("purchase SPECIAL_OFFER: unpaid", log);
		// The rate reward adds 500 coins, 12100 + 500 = 12600, both in preferences and on the
		// label.
		run ("nec_panel in_app_rate_us");
		Assert.Equal (12600, saved ("total_coins"));
		Assert.Equal ("12600", text ("coins_text"));
		run ("nec_panel ok_pressed");
		Assert.False (on ("nec_panel"));
		Assert.True (on ("characters_0"));
	}

	[Fact]
	public void unlock_all_episodes_goes_to_billing_and_its_completion_unlocks_21_levels ()
	{
		menu ();
		// Asking for the unlock leaves the level number at 1. Only the completion call raises it
		// to 21, hides the unlock button and opens mission 1.
		run ("canvas Unlock_Episodes", "canvas unlock_Episodes_Btn_Pressed");
		Assert.Contains ("purchase unlock_all_episodes: unpaid", log);
		Assert.Equal (1, game_data.Instance.get_level_no ());
		run ("canvas play_btn_presssed", "canvas purchased_complete_unlock_episode");
		Assert.Equal (21, game_data.Instance.get_level_no ());
		Assert.False (on ("unlockAllEpisodes"));
		Assert.True (on ("mission_unlocked_1"));
	}

	[Fact]
	public void fighter_runs_to_the_target_steps_next_and_back_and_reaches_the_game ()
	{
		menu ();
		// Each run-away step needs the 1 second wait before the next fighter is shown and the
		// previous one hidden.
		run ("canvas fighter_btn_pressed", "characters_0 run_away_next", "wait 1");
		Assert.True (on ("characters_1"));
		Assert.False (on ("characters_0"));
		run ("characters_1 run_away_previous", "wait 1");
		Assert.True (on ("characters_0"));
		run ("characters_0 run_away_next", "wait 1");
		character_selection_player_anim fighter = script<character_selection_player_anim> ("characters_1");
		Assert.True (fighter.IsGrounded ());
		// Lifting the fighter to y = 1 makes IsGrounded false, while it is true at its resting
		// position.
		fighter.transform.position = new Vector3 (0, 1, 0);
		Assert.False (fighter.IsGrounded ());
		run ("canvas play_btn_presssed", "canvas level_btn_pressed 1", "wait 1");
		Assert.Equal ("John", text ("HeroNameText"));
	}

	[Fact]
	public void story_video_fades_in_hides_skip_on_first_play_ends_by_itself_and_stops ()
	{
		menu ();
		// On a first play, the fade image appears at once and the skip button stays hidden.
		run ("canvas StreamVideo");
		Assert.True (on ("fadeIMG"));
		Assert.False (on ("videoSkipBtn"));
		run ("wait 1.2");
		Assert.True (on ("VideoFrame"));
		Assert.False (on ("main_menu_panel"));
		Assert.False (on ("music"));
		Assert.True (Stream.is_Playing_Video);
		// After 21 more seconds the video ends by itself, restoring the menu, music and bubble
		// particles and clearing the playing flag.
		run ("wait 21");
		Assert.False (on ("VideoFrame"));
		Assert.True (on ("main_menu_panel"));
		Assert.True (on ("music"));
		Assert.True (on ("bubbleparticle"));
		Assert.False (Stream.is_Playing_Video);
		// A second play can be stopped by hand after 1.3 seconds, with the same restored state.
		run ("canvas StreamVideo", "wait 1.3", "canvas StopVideoStream");
		Assert.False (on ("VideoFrame"));
		Assert.True (on ("main_menu_panel"));
		Assert.False (Stream.is_Playing_Video);
	}

	[Fact]
	public void menu_tour_moves_its_hint_along_and_ends_for_good_at_the_level_button ()
	{
		menu ();
		Assert.True (on ("first_Screeen"));
		// After the share step, the hint moves to the rate button and leaves the share button.
		run ("tutorials first_Screen_Clicked", "tutorials games_Btn_Clicked", "tutorials share_click");
		Assert.True (on ("main_Menu_RateUs_Btn"));
		Assert.False (on ("main_Menu_Share_Btn"));
		run ("tutorials Unlocked_Hero", "tutorials character_Selection_Play_Game", "tutorials Character_Selection_Play_Pressed");
		Assert.False (on ("character_Selection_Play_Btn"));
		Assert.True (on ("main_menu_play_btn"));
		run ("canvas play_btn_presssed");
		Assert.True (on ("level_Selection_Level_Btn"));
		// The tour is saved as finished (Tut_Done = 1) only after a level is entered and the
		// player returns home.
		run ("canvas level_btn_pressed 1", "wait 1", "Ingamegui home_btn_pressed", "wait 2");
		Assert.Equal (1, saved ("Tut_Done"));
		Assert.False (on ("tutorials"));
	}

	[Fact]
	public void more_games_shows_the_next_panel_on_each_opening_and_the_banner_closes ()
	{
		menu ();
		Assert.True (on ("games_panels_1"));
		// Turning the banner off and on again advances it from panel 1 to panel 2. Coming back
		// from a level shows panel 1 again.
		run ("off MoreGamesBanner", "on MoreGamesBanner");
		Assert.True (on ("games_panels_2"));
		Assert.False (on ("games_panels_1"));
		run ("canvas play_btn_presssed", "canvas level_btn_pressed 1", "wait 2", "Ingamegui home_btn_pressed", "wait 3");
		Assert.True (on ("games_panels_1"));
		run ("canvas Close_More_Games_Banner");
		Assert.False (on ("MoreGamesBanner"));
	}

	[Fact]
	public void labels_show_saved_coins_a_loading_tip_and_a_price ()
	{
		menu ();
		// The coins are set after the menu is open, yet the shop shows 700, so the balance is read
		// when the shop opens.
		PlayerPrefs.SetInt ("total_coins", 700);
		run ("canvas nec_open", "canvas Unlock_Episodes", "canvas play_btn_presssed", "canvas level_btn_pressed 1");
		Assert.Equal ("700", text ("coins_value"));
		Assert.Equal ("3", text ("price"));
		Assert.Contains (text ("loading_tip"), new[] { "tip 1", "tip 2", "tip 3" });
	}

	[Fact]
	public void ads_and_dev_ads_show_from_the_menu ()
	{
		menu ();
		run ("canvas show_ads", "canvas show_ads_dev");
		Assert.Equal (new[] { "ad shown", "dev ad shown" }, log.GetRange (log.Count - 2, 2));
	}
}
