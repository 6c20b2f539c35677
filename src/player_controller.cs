using UnityEngine;

/// <summary>
/// The player (tag "Player"): receives the end of the level from GameManager, and the lost level
/// and the paid life from IngameGui.
/// </summary>
public class player_controller : MonoBehaviour
{
	Animator animator;

	void Awake ()
	{
		animator = GetComponent<Animator> ();
	}

	/// <summary>
	/// The end animation, which GameManager waits 3 s for before the win.
	/// </summary>
	public void game_end ()
	{
		animator.SetBool ("win", true);
	}

	/// <summary>
	/// The paid-life offer ran out: the level is lost.
	/// </summary>
	public void Show_Level_Fail_Panel ()
	{
		GameObject.FindGameObjectWithTag ("Ingamegui").GetComponent<GameManager> ().game_lost_called ();
	}

	/// <summary>
	/// A life was paid for: the player is back in play.
	/// </summary>
	public void Give_Paid_Life ()
	{
		animator.SetBool ("dead", false);
	}
}
