/*
 * Each test drives one launch of the example through scripted commands. The game base class resets
 * the host, the game's static fields and saved values, then start or level loads a scene and run
 * feeds commands such as "wait", "on", "off" or a message to an object. Assertions then read
 * object activity, UI text and images, PlayerPrefs, statics and the captured log. A test that
 * loads a scene twice keeps its PlayerPrefs between the loads, since only the base constructor
 * resets them.
 */
using UnityEngine;
using Xunit;

/// <summary>One test a game scene job, and the ones that run everywhere.</summary>
public class game_scene_jobs : game
{
	[Fact]
	public void level_start_shows_the_tutorial_the_chosen_hero_and_the_level_s_sky ()
	{
		// Both values are set before the scene loads so that its first frame picks them up:
		// character 3 is expected to show as Robert with sprite Hero_Images_2, and level 12 as the
		// second skybox with fog 0.008.
		PlayerPrefs.SetInt ("character_no", 3);
		game_data.Instance.level_no = 12;
		start ("1");
		Assert.Equal ("Robert", text ("HeroNameText"));
		Assert.Equal ("Hero_Images_2", image ("HeroPotrait").sprite.name);
		Assert.True (on ("InGame_Tutorials"));
		Assert.False (on ("Punch"));
		Assert.Equal ("skyboxes_2", RenderSettings.skybox.name);
		Assert.Equal (0.008f, RenderSettings.fogDensity);
	}

	[Fact]
	public void winning_scores_coins_unlocks_the_next_level_and_counts_up_then_prompts ()
	{
		level (1);
		win ();
		// The air strike from win has killed the level's four soldiers by now; the coin totals are
		// checked at once, but the counters only finish after the success effect and 8 more
		// seconds.
		Assert.Equal (4, GameManager.total_enemies_killed);
		Assert.False (on ("joyPad"));
		Assert.True (script<Animator> ("Player").GetBool ("win"));
		Assert.True (on ("level_success_panel"));
		Assert.Equal (12108, saved ("total_coins"));
		Assert.Equal (2, saved ("levels_unlocked"));
		Assert.Equal (4, saved ("rank_value"));
		Assert.Matches ("^00:0[4-6]$", text ("game_end_total_time"));
		run ("Ingamegui success_effect_completed", "wait 8");
		Assert.Equal ("4", text ("game_end_enemies_killed"));
		// The level paid 8 coins, so the 12108 saved above is 12100 plus these 8.
		Assert.Equal ("8", text ("game_end_total_coins"));
		Assert.True (on ("rate_us_panel"));
		Assert.Contains ("ad shown", log);
		Assert.Equal (1, saved ("current_rank"));
		Assert.Equal (0f, PlayerPrefs.GetFloat ("percentage"));
	}

	[Fact]
	public void losing_shows_the_fail_panel ()
	{
		level (1);
		// The fail panel comes from a message to the Player object, not from its health running
		// out.
		run ("Player Show_Level_Fail_Panel");
		Assert.True (GameManager.is_game_ended);
		Assert.True (on ("level_fail_panel"));
		Assert.False (on ("AudioVoiceOvers"));
		Assert.False (on ("level_success_panel"));
	}

	[Fact]
	public void paid_life_is_offered_for_5_s_and_paying_5000_keeps_the_player_in_play ()
	{
		level (1);
		run ("Ingamegui get_Paid_Life", "wait 1");
		Assert.True (on ("get_A_Life"));
		// One second into a 5 s offer leaves about 1 - 1/5 = 0.8 of the bar; the range allows for
		// frame timing.
		Assert.InRange (image ("life_Content").fillAmount, 0.75f, 0.82f);
		run ("Ingamegui Give_The_Life");
		// The 12100 that the win test starts from, less the 5000 paid, gives 7100.
		Assert.Equal (7100, saved ("total_coins"));
		Assert.False (on ("get_A_Life"));
		// Six seconds is longer than the offer, so a missing fail panel here shows that paying
		// ended the offer's countdown.
		run ("wait 6");
		Assert.False (on ("level_fail_panel"));
		run ("Ingamegui get_Paid_Life", "wait 5.1");
		Assert.True (on ("level_fail_panel"));
	}

	[Fact]
	public void magic_and_hurricane_cool_down_and_the_hurricane_slows_time_for_a_while ()
	{
		level (1);
		run ("Ingamegui Refresh_Magic", "wait 1");
		// "14" one second after the refresh means the magic cooldown counts down whole seconds
		// from about 15.
		Assert.Equal ("14", text ("magic_Time_Remain"));
		Assert.True (image ("Magic_Refresh_Content").raycastTarget);
		run ("Ingamegui Refresh_Hurricane");
		// The hurricane drops the time scale to 0.4, and 3 s later it is back at 1.
		Assert.Equal (0.4f, Time.timeScale);
		run ("wait 3");
		Assert.Equal (1f, Time.timeScale);
		run ("wait 14");
		// About 18 s after the refresh in all, the magic button is emptied, ignores touches again
		// and clears its label.
		Assert.Equal (0f, image ("Magic_Refresh_Content").fillAmount);
		Assert.False (image ("Magic_Refresh_Content").raycastTarget);
		Assert.Equal ("", text ("magic_Time_Remain"));
		Assert.Equal (0f, image ("Hurricane_Refresh_Content").color.a);
	}

	[Fact]
	public void pause_help_restart_next_and_home ()
	{
		level (1);
		run ("Ingamegui game_pause");
		Assert.Equal (0f, Time.timeScale);
		Assert.True (on ("pause_panel"));
		Assert.Contains ("ad shown", log);
		run ("Ingamegui resume_pressed", "Ingamegui open_help_panel");
		Assert.True (on ("help_panel"));
		run ("Ingamegui resume_help");
		Assert.Equal (1f, Time.timeScale);
		GameObject first = obj ("Ingamegui");
		// Restarting reloads scene "1", so a new Ingamegui object replaces the one held in first.
		run ("Ingamegui game_pause", "Ingamegui restart_btn_pressed", "wait 3");
		Assert.Equal ("1", scene ());
		Assert.NotSame (first, obj ("Ingamegui"));
		Assert.Matches ("^00:0[2-3]$", text ("time_remain_text"));
		run ("Ingamegui next_btn_pressed", "wait 1");
		// The next button raises the level number and returns to the menu's main panel, not
		// straight into level 2.
		Assert.Equal (2, game_data.Instance.level_no);
		Assert.True (on ("main_menu_panel"));
		run ("canvas play_btn_presssed", "canvas level_btn_pressed 2", "wait 1", "Ingamegui home_btn_pressed", "wait 1");
		Assert.Equal ("main_menu", scene ());
		// Coming home from a level skips the splash screen.
		Assert.False (on ("Splash_Screen"));
	}

	[Fact]
	public void rate_share_rewards_no_ads_and_reward_video_after_a_win ()
	{
		level (1);
		win ();
		run ("Ingamegui rate_us_pressed");
		Assert.Contains ("OpenURL " + links.rate_us_link, log);
		Assert.False (on ("rate_us_panel"));
		// The share panel stays hidden on the first availability check and shows on the second.
		run ("Ingamegui check_is_heyzap_avail");
		Assert.False (on ("share_us_panel"));
		run ("Ingamegui check_is_heyzap_avail");
		Assert.True (on ("share_us_panel"));
		run ("Ingamegui share_add_coins", "Ingamegui reward_video_add_coins");
		// Sharing adds 100 coins and the reward video another 8, the coins this level paid.
		Assert.Equal (12108 + 100 + 8, saved ("total_coins"));
		run ("Ingamegui check_is_heyzap_avail", "Ingamegui check_is_heyzap_avail");
		Assert.False (on ("share_us_panel"));
		// 16 is twice the 8 coins the level paid.
		Assert.Equal ("16", text ("double_coins_text"));
		run ("Ingamegui no_ads");
		// The purchase is only logged as unpaid; no ads are removed.
		Assert.Contains ("purchase remove_ads: unpaid", log);
	}

	[Fact]
	public void joystick_buttons_panels_time_label_and_boss_image ()
	{
		level (1);
		run ("Ingamegui hide_joystick");
		Assert.False (image ("touch_joystick").raycastTarget);
		Assert.Equal (0f, image ("handle_of_joystick").color.a);
		run ("Ingamegui show_joystick", "Ingamegui make_btns_off", "Ingamegui DeactiveIngamePanel");
		Assert.True (image ("touch_joystick").raycastTarget);
		Assert.False (on ("ingame_btn_2"));
		Assert.False (on ("ingame_panel"));
		// The 2 s wait lets the time label reach "00:02" before it is read.
		run ("Ingamegui make_btns_on", "Ingamegui setActiveIngamePanel", "wait 2", "Ingamegui Show_Boss_Image");
		Assert.True (on ("ingame_btn_2"));
		Assert.True (on ("ingame_panel"));
		Assert.Equal ("00:02", text ("time_remain_text"));
		Assert.Equal ("Boss_Images_0", image ("BossPotrait").sprite.name);
	}

	[Fact]
	public void in_game_tutorial_steps_through_its_screens_and_ends_for_good ()
	{
		level (1);
		run ("InGame_Tutorials ShowPunchScreen");
		Assert.True (on ("PunchScreen"));
		Assert.True (on ("Punch"));
		run ("InGame_Tutorials HidePunchScreen", "InGame_Tutorials ShowComboScreen", "InGame_Tutorials HideComboScreen", "InGame_Tutorials ShowMagicScreen");
		// Each tutorial screen shown or hidden advances the saved step, reaching 5 at the magic
		// screen and 6 once the tutorial ends.
		Assert.Equal (5, saved ("InGame_Tut_Done"));
		Assert.True (on ("Magic"));
		run ("InGame_Tutorials End_Tutorial");
		Assert.Equal (6, saved ("InGame_Tut_Done"));
		Assert.False (on ("InGame_Tutorials"));
		// Loading the level again keeps the saved step 6, so the tutorial stays hidden on the next
		// launch of the scene.
		start ("1");
		run ("wait 0.1");
		Assert.False (on ("InGame_Tutorials"));
	}

	[Fact]
	public void air_strike_calls_for_support_and_kills_the_soldiers_one_after_another ()
	{
		level (1);
		// Activating the strike object starts it; by 1.6 s the support call has played and only
		// the first soldier is dead.
		run ("on air_strike_movement", "wait 1.6");
		Assert.Contains ("sound request_air_support_sound", log);
		Assert.Equal (1, GameManager.total_enemies_killed);
		Assert.True (on ("enemy_soldier_4"));
		run ("wait 0.4");
		// Within 0.4 s more all four deaths have been counted and the fourth soldier's object is
		// off.
		Assert.Equal (4, EnemyAI.Death_Count_For_Bar);
		Assert.False (on ("enemy_soldier_4"));
		run ("wait 7");
		Assert.False (on ("air_strike_movement"));
	}

	[Fact]
	public void mouse_look_rotate_camera_rotation_helper_and_mouse_follow ()
	{
		start ();
		run ("wait 1");
		Transform camera = obj ("camera").transform;
		Assert.InRange (camera.position.x, -1f, -0.8f);
		// The camera orbits about 10.2 units from the origin, and the bubble is expected 12 units
		// straight ahead of it.
		Assert.Equal (10.2f, Vector3.Distance (camera.position, Vector3.zero), 1);
		Vector3 bubble = camera.position + camera.rotation * new Vector3 (0, 0, 12);
		// The click at 640, 360 should move the bubble to the point ahead of the camera within
		// about two frames.
		run ("mouse 640 360 1", "wait 0.034");
		Assert.Equal (0f, Vector3.Distance (bubble, obj ("bubbleparticle").transform.position), 3);
		start ("1");
		run ("axis Mouse X 1", "axis Mouse Y 10", "wait 0.2");
		// An x of 300 is a downward pitch of 60 degrees wrapped by eulerAngles into 0..360, as -60
		// + 360 = 300.
		Assert.Equal (90f, obj ("camera").transform.localEulerAngles.y, 1);
		Assert.Equal (300f, obj ("camera").transform.localEulerAngles.x, 1);
		Assert.Equal (21f, obj ("coinsJ").transform.localEulerAngles.y, 1);
	}

	[Fact]
	public void scene_picker_s_next_scene_loads_by_build_index ()
	{
		start ();
		// From main_menu the next scene by build index is "1"; a second press asks for index 2,
		// which only logs, so the scene stays "1".
		run ("gui Next Scene");
		Assert.Equal ("1", scene ());
		run ("gui Next Scene");
		Assert.Contains (log, l => l.Contains ("build index: 2"));
		Assert.Equal ("1", scene ());
	}

	[Fact]
	public void bang_effect_is_cleared_on_disable_and_the_transforms_array_is_held ()
	{
		start ("1");
		Assert.True (BangBang.bang_effect);
		// Turning the object off and on again runs its disable handler, which clears the static
		// flag set at scene start.
		run ("off BangBang", "on BangBang");
		Assert.False (BangBang.bang_effect);
		Assert.Equal (2, script<array_class_of_trans> ("array_class_of_trans").class_of_trans_array.Length);
	}
}
