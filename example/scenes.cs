/*
 * Registers two scene builders with Host and, when one runs, creates every object of that scene by
 * hand. Most scripts go on through add, which first runs an optional setup callback (shared
 * references, array sizes, data) and then fills each public field still null with a named child
 * object or a blank asset. Order inside a builder matters: an object reached through another
 * script's field exists only after that script's add. Panels are turned off last, and
 * Host.load_scene runs Awake and OnEnable only for objects active once the builder returns, so the
 * scripts on those panels wait until the panels are turned on.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the two scenes in code, as the scene files would: each script on the object where its
/// fields want it, objects named after the fields that hold them, tags as the scripts look them
/// up, blank placeholders for the art.
/// </summary>
public static class scenes
{
	/// <summary>
	/// Used both as the floor's layer and, as the mask 1 &lt;&lt; 8 = 256, for the fighters'
	/// CollisionLayer, so the two stay in step through this one constant.
	/// </summary>
	const int floor_layer = 8;

	public static void register ()
	{
		// Host numbers scenes in the order added: main_menu is build index 0 and the level, named
		// "1", is index 1.
		Host.add_scene ("main_menu", main_menu);
		Host.add_scene ("1", level);
	}

	static void main_menu ()
	{
		GameObject floor = make ("floor");
		floor.layer = floor_layer;
		// A 50 by 1 by 50 box centred at y -0.5 has its top face at y 0, the height the fighters
		// stand at.
		floor.AddComponent<BoxCollider> ().size = new Vector3 (50, 1, 50);
		floor.transform.position = new Vector3 (0, -0.5f, 0);
		services ();
		add<ScenePicker> (make ("ScenePicker"));
		GameObject canvas = make ("canvas");
		// The arrays are sized here so that add fills each element, giving children such as
		// FighterImages_0 to FighterImages_3 under the canvas and blank Sprites for Hero_Images.
		main_menu_1 menu = add<main_menu_1> (canvas, m => {
			m.FighterImages = new GameObject[4];
			m.Hero_Images = new Sprite[4];
			m.anim = new GameObject[2];
		});
		// The camera is made after the menu because RotationCenter needs menu.Weapon_Selection,
		// which add has only just created.
		add<RotateCamera> (camera (), r => r.RotationCenter = menu.Weapon_Selection.transform);
		menu.Splash_Screen.AddComponent<Image> ();
		// With the Animator disabled, fade_clip leaves the splash fully visible until something
		// enables it.
		menu.Splash_Screen.AddComponent<Animator> ().enabled = false;
		menu.Splash_Screen.AddComponent<fade_clip> ();
		add<mouseFollowScript> (menu.bubbleparticle);
		add<Stream> (menu.VideoFrame, s => s.clip_length = 20);
		menu.music.AddComponent<AudioSource> ();
		add<sound_manager> (menu.music);
		add<Getting_Input> (make ("Getting_Input", menu.get_info_panel));
		foreach (string name in new[] { "music_btn", "sound_btn" }) {
			GameObject button = make (name, menu.setting_menu_panel);
			button.AddComponent<Image> ();
			// Each pass of the loop has its own name, so the lambda marks only the sound_btn copy
			// as the sound button.
			add<sprite_switch> (button, s => s.is_sound_btn = name == "sound_btn");
		}
		add<mission_sel_locking> (menu.level_selection_panel, m => {
			m.mission_locked = new GameObject[3];
			m.mission_unlocked = new GameObject[3];
		});
		add<level_selection_locking> (menu.level_selection_panel, l => {
			l.unlocked_levels = new GameObject[mission_sel_locking.levels_in_mission + 1];
			l.locked_levels = new GameObject[mission_sel_locking.levels_in_mission + 1];
		});
		loading (menu.loading_panel);
		// Fields set in wire are assigned inside add's setup, so add gives them no placeholders
		// and the shop points at the menu's own panels.
		coin_shop (menu.nec_panel, n => {
			n.settings_panel = menu.setting_menu_panel;
			n.weapon_selection_panel = menu.Weapon_Selection;
			n.adv_panel = menu.adv_panel;
			n.main_menu_panel = menu.main_menu_panel;
			n.canvas = canvas;
		});
		// The label is made in setup, so add leaves text_label alone rather than making a second
		// Text child.
		add<purchase_meta> (make ("price", menu.unlockAllEpisodes), p => {
			p.text_label = p.gameObject.AddComponent<Text> ();
			p.price = 3;
		});
		fighters (menu.Weapon_Selection);
		add<more_games> (menu.MoreGamesBanner, g => g.games_panels = new GameObject[3]);
		menu.tutorials.tag = "tut_manager_for_main_menu";
		add<tut_manager_for_main_menu> (menu.tutorials);
		// This also hides the placeholder children that add has just made under tutorials for
		// tut_manager_for_main_menu's fields.
		foreach (Transform hint in menu.tutorials.transform) hint.gameObject.SetActive (false);
		off (menu.FighterImages);
		// Switched off after every script is added; since these are off when the builder returns,
		// their scripts wake only when they are turned on.
		off (menu.level_selection_panel, menu.setting_menu_panel, menu.main_menu_panel, menu.Weapon_Selection,
			menu.rate_us_panel, menu.nec_panel, menu.want_to_rate, menu.share_panel, menu.loading_panel,
			menu.fadeIMG, menu.VideoFrame, menu.Splash_Screen, menu.unlockAllEpisodes, menu.get_info_panel);
	}

	/// <summary>The fighters on the selection panel, each able to run to the target.</summary>
	static void fighters (GameObject panel)
	{
		// Four characters, made by add as children characters_0 to characters_3 of the panel.
		characer_selection_env env = add<characer_selection_env> (panel, e => e.characters = new GameObject[4]);
		weapon_selection selection = add<weapon_selection> (panel, w => w.character_env = env);
		GameObject target = make ("target", panel), target_intial = make ("target_intial", panel);
		// Every fighter shares this target at x 3, and target_intial stays at the origin.
		target.transform.position = new Vector3 (3, 0, 0);
		foreach (GameObject character in env.characters) {
			// With the default height 2 and radius 0.5, a centre of (0, 1, 0) makes the capsule
			// run from y 0 to y 2 above the character's position, so its base sits on the floor's
			// top face.
			character.AddComponent<CapsuleCollider> ().center = Vector3.up;
			make ("model", character).AddComponent<Animator> ();
			add<character_selection_player_movement> (character, m => {
				m.weapon_selection_script = selection;
				m.target = target;
				m.target_intial = target_intial;
			});
			add<character_selection_player_anim> (character, a => {
				a.weapon_selection_script = selection;
				a.CollisionLayer = 1 << floor_layer;
			});
		}
		// All of them start hidden; weapon_selection.OnEnable turns the chosen one on.
		off (env.characters);
	}

	static void level ()
	{
		add<MouseLook> (camera ());
		services ();
		// Tagged so that Time_Controller and player_controller can find IngameGui and GameManager
		// by tag.
		GameObject canvas = make ("Ingamegui", null, "Ingamegui");
		add<GameManager> (canvas);
		IngameGui gui = add<IngameGui> (canvas, g => {
			g.ingame_btn = new GameObject[3];
			g.Hero_Images = new Sprite[4];
			g.Boss_Images = new Sprite[5];
		});
		add<InGameTutorials> (gui.InGame_Tutorials);
		loading (gui.loading_panel);
		// No wire: the shop's panel fields get placeholder children of Nec_Panel, and two of those
		// are hidden on the next line.
		nec_selection shop = coin_shop (gui.Nec_Panel, null);
		off (shop.weapon_selection_panel, shop.settings_panel);
		gui.coinsJ.AddComponent<Animator> ().enabled = false;
		add<rotationHelper> (gui.coinsJ, r => {
			r.rotateY = true;
			r.speedY = 90;
		});
		gui.touch_joystick.AddComponent<Image> ();
		gui.handle_of_joystick.AddComponent<Image> ();
		// Empty overlays: the skills start ready.
		gui.Magic_Refresh_Content.fillAmount = 0;
		gui.Hurricane_Refresh_Content.fillAmount = 0;
		foreach (Transform screen in gui.InGame_Tutorials.transform) screen.gameObject.SetActive (false);
		off (gui.level_fail_panel, gui.level_success_panel, gui.loading_panel, gui.pause_panel, gui.rate_us_panel,
			gui.share_us_panel, gui.want_to_rate, gui.doubled_panel, gui.share_added_coins, gui.adv_panel,
			gui.help_panel, gui.rank_reward_show_panel, gui.Nec_Panel, gui.get_A_Life, gui.coinsField, gui.InGame_Tutorials);
		GameObject player = make ("Player", null, "Player");
		player.AddComponent<Animator> ();
		add<player_controller> (player);
		add<Time_Controller> (make ("Time_Controller", null, "Time_Controller"));
		foreach (string name in new[] { "ingamemusic", "interactive_sound" }) {
			GameObject sounds = make (name, null, name);
			sounds.AddComponent<AudioSource> ();
			add<sound_manager> (sounds);
		}
		// Four soldiers at x 2, 4, 6 and 8 and z 30, all tagged enemy_soldier, the tag EnemyAI
		// counts to tell when the last one is gone.
		for (int i = 1; i <= 4; i++) {
			GameObject soldier = make ("enemy_soldier_" + i, null, "enemy_soldier");
			soldier.transform.position = new Vector3 (i * 2, 0, 30);
			add<EnemyAI> (soldier);
		}
		GameObject helicopter = make ("air_strike_movement");
		add<air_strike_movement> (helicopter);
		helicopter.SetActive (false);
		add<env_start_meta> (make ("env_start_meta"), e => {
			e.skyboxes = new Material[3];
			// Three colours, the same length as skyboxes.
			e.ambient_color = new[] { Color.white, new Color (0.8f, 0.8f, 0.8f), new Color (0.4f, 0.4f, 0.5f) };
		});
		add<BangBang> (make ("BangBang"));
		// class_of_trans is not a type that placeholder knows, so these elements are made here;
		// add leaves elements that are not null as they are.
		add<array_class_of_trans> (make ("array_class_of_trans"), a => a.class_of_trans_array = new[] { new class_of_trans (), new class_of_trans () });
	}

	static GameObject camera ()
	{
		// The MainCamera tag is how Camera.main finds this object.
		GameObject camera = make ("camera", null, "MainCamera");
		camera.AddComponent<Camera> ();
		camera.transform.position = new Vector3 (0, 2, -10);
		return camera;
	}

	/// <summary>The ads and billing service and the share sheet, both stand-ins.</summary>
	static void services ()
	{
		add<ads_manager> (make ("ads_obj", null, "ads_obj"));
		add<Share> (make ("Share"));
	}

	static void loading (GameObject panel)
	{
		// An empty array leaves add nothing to fill.
		add<loading_text> (panel, l => l.objs = new GameObject[0]);
		GameObject tip = make ("loading_tip", panel);
		tip.AddComponent<Text> ();
		add<show_random_texts> (tip, t => t.texts = new[] { "tip 1", "tip 2", "tip 3" });
	}

	static nec_selection coin_shop (GameObject panel, Action<nec_selection> wire)
	{
		nec_selection shop = add<nec_selection> (panel, n => {
			n.coins_count = new[] { 5000, 15000, 40000, 100000 };
			n.buy_prices = new[] { "0.99", "2.99", "4.99", "9.99" };
			n.pack_coins_text_fields = new Text[4];
			n.pack_price_text_fields = new Text[4];
			// Runs inside the setup, before add's placeholder pass, so whatever wire sets is kept.
			wire?.Invoke (n);
		});
		shop.rate_us_in_app_image.AddComponent<Image> ();
		off (shop.recieved_coins, shop.not_Coins, shop.Special_Offer_Panel, shop.r_U_sure_Panel);
		add<show_values> (make ("coins_value", panel), v => v.text = v.gameObject.AddComponent<Text> ());
		return shop;
	}

	static GameObject make (string name, GameObject parent = null, string tag = "Untagged")
	{
		GameObject obj = new GameObject (name) { tag = tag };
		if (parent != null) obj.transform.parent = parent.transform;
		return obj;
	}

	static void off (params GameObject[] objects)
	{
		foreach (GameObject obj in objects) obj.SetActive (false);
	}

	/// <summary>
	/// Adds the script; setup sets what can't be guessed (shared objects, array lengths, data).
	/// Then each empty GameObject, Text, Image, Sprite, AudioClip or Material field, and each empty
	/// element of such an array, gets a child or placeholder named after it.
	/// </summary>
	static T add<T> (GameObject obj, Action<T> setup = null) where T : Component
	{
		// Setup runs before the field pass, so values it assigns are kept and arrays it sizes have
		// their null elements filled.
		T script = obj.AddComponent<T> ();
		setup?.Invoke (script);
		// DeclaredOnly leaves fields inherited from a base class unfilled.
		foreach (FieldInfo f in typeof (T).GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
			// An array field that setup did not size is null, so it fails this test and falls to
			// the branch below; there placeholder returns null for an array type, and the field
			// stays null.
			if (f.FieldType.IsArray && f.GetValue (script) is Array items) {
				for (int i = 0; i < items.Length; i++)
					items.SetValue (items.GetValue (i) ?? placeholder (f.FieldType.GetElementType (), f.Name + "_" + i, obj), i);
			} else if (f.GetValue (script) == null) {
				// Value-type fields are never null here; reference fields of other types get null
				// back, which changes nothing.
				f.SetValue (script, placeholder (f.FieldType, f.Name, obj));
			}
		}
		return script;
	}

	/// <summary>
	/// GameObject, Text and Image placeholders are new children of the script's object, named after
	/// the field; Sprite, AudioClip and Material are made bare through their parameterless
	/// constructor; any other type gives null.
	/// </summary>
	static object placeholder (Type type, string name, GameObject parent)
	{
		if (type == typeof (GameObject)) return make (name, parent);
		if (type == typeof (Text)) return make (name, parent).AddComponent<Text> ();
		if (type == typeof (Image)) return make (name, parent).AddComponent<Image> ();
		if (type != typeof (Sprite) && type != typeof (AudioClip) && type != typeof (Material)) return null;
		UnityEngine.Object art = (UnityEngine.Object)Activator.CreateInstance (type);
		art.name = name;
		return art;
	}
}

/// <summary>
/// Stand-in for the splash's fade clip: once the Animator is enabled, the Image's alpha falls to 0
/// over a second.
/// </summary>
public class fade_clip : MonoBehaviour
{
	void Update ()
	{
		// Returns while the Animator is off, as main_menu sets it, so the splash stays opaque
		// until the Animator is enabled.
		if (!GetComponent<Animator> ().enabled) return;
		Image image = GetComponent<Image> ();
		Color color = image.color;
		// Alpha falls by the frame's scaled time: at 1/30 s a frame it goes from 1 to 0 in 30
		// frames, or in 75 frames under a timeScale of 0.4, and Clamp01 then holds it at 0.
		color.a = Mathf.Clamp01 (color.a - Time.deltaTime);
		image.color = color;
	}
}
