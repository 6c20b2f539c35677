using UnityEngine;

/// <summary>
/// An enemy soldier (tag "enemy_soldier"). The air strike kills it; the last one killed completes
/// the waves, which GameManager turns into a win.
/// </summary>
public class EnemyAI : MonoBehaviour
{
	/// <summary>
	/// Kills in this level. IngameGui.Start resets it.
	/// </summary>
	public static int Death_Count_For_Bar;

	public void die_with_air_strike ()
	{
		GameManager.total_enemies_killed++;
		Death_Count_For_Bar++;
		// Deactivated at once so the tag lookup below no longer counts it; Destroy takes effect at
		// the end of the frame.
		gameObject.SetActive (false);
		Destroy (gameObject);
		if (GameObject.FindGameObjectsWithTag ("enemy_soldier").Length == 0) {
			GameManager.waves_completed = true;
		}
	}
}
