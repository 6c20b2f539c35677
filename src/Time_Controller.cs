using UnityEngine;

/// <summary>
/// The level's clock (tag "Time_Controller"): counts the time taken into IngameGui.time_remain, and
/// slows time down for the hurricane.
/// </summary>
public class Time_Controller : MonoBehaviour
{
	public float slow_motion_scale = 0.4f;
	/// <summary>
	/// In scaled time, so it lasts slow_motion_time / slow_motion_scale real seconds.
	/// </summary>
	public float slow_motion_time = 1f;

	IngameGui ingame_gui;

	void Start ()
	{
		ingame_gui = GameObject.FindGameObjectWithTag ("Ingamegui").GetComponent<IngameGui> ();
	}

	void Update ()
	{
		if (GameManager.is_game_ended) {
			return;
		}
		ingame_gui.time_remain += Time.deltaTime;
		ingame_gui.update_time_gui ();
	}

	/// <summary>
	/// The hurricane's slow motion, from IngameGui.Refresh_Hurricane.
	/// </summary>
	public void Start_Work ()
	{
		Time.timeScale = slow_motion_scale;
		Invoke ("Stop_Work", slow_motion_time);
	}

	void Stop_Work ()
	{
		Time.timeScale = 1;
	}
}
