/*
 * Runs a single air strike. Start places the object on a line through the player, faces the player
 * and asks the interactive_sound object for a sound. After 1.5 s it flies along that line past the
 * player, and on its first moving frame a coroutine messages every enemy_soldier to die. The
 * object is destroyed 8 s after Start, even when no player is found.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
///  For Helicopter movement
/// </summary>
public class air_strike_movement : MonoBehaviour
{
	/// <summary>
	/// reference of player
	/// </summary>
	Transform player_trans;
	/// <summary>
	/// Start position
	/// </summary>
	Vector3 start_pos;
	/// <summary>
	/// Final Position
	/// </summary>
	Vector3 final_pos;
	/// <summary>
	/// Helicopter can move
	/// </summary>
	bool can_move = false;
	/// <summary>
	/// Makes sure the enemy coroutine starts only once.
	/// </summary>
	bool call_destruction = false;

	void Start ()
	{
		if(GameObject.FindGameObjectWithTag("Player"))
		{
			player_trans=GameObject.FindGameObjectWithTag("Player").transform;
		}
		else
		{
			Debug.Log ("Player not found");
			Destroy (gameObject, 8f);
			return;
		}
		// Start and end sit 50 units before and 150 units past the player on one line, so the
		// flight crosses over the player.
		start_pos=player_trans.position - transform.InverseTransformDirection (Vector3.forward)*50;
		final_pos=player_trans.position + transform.InverseTransformDirection (Vector3.forward)* 150;
		transform.position=start_pos;
		transform.LookAt (player_trans.position);
		// interactive sound
		if(GameObject.FindGameObjectWithTag ("interactive_sound")!=null)
		{
			GameObject.FindGameObjectWithTag ("interactive_sound").SendMessage ("play_request_air_support");
		}

		Invoke ("make_runable",1.5f);
		Destroy (gameObject,8f);
	}
	void Update ()
	{
		if (!can_move) {
			return;
		}
		if(player_trans!=null)
		{
			// At 120 units per second the 200-unit path takes about 1.7 s, well inside the 6.5 s
			// left after the delay.
			transform.position = Vector3.MoveTowards (transform.position, final_pos,120f*Time.deltaTime);

			if (!call_destruction) {
				call_destruction = true;
				StartCoroutine (destroy_all_enemies());
			}
		}
	}
	/// <summary>
	/// Make runable true
	/// </summary>
	public void make_runable()
	{
		can_move = true;
	}
	/// <summary>
	/// Hits the enemies.
	/// </summary>
	public IEnumerator destroy_all_enemies()
	{
		// destroy all soldier Enemies
		GameObject[] enemy_soldiers;
		enemy_soldiers = GameObject.FindGameObjectsWithTag ("enemy_soldier");
		if (enemy_soldiers.Length > 0) {
			foreach (GameObject enemy_obj in enemy_soldiers) {
				if (enemy_obj != null) {
					// DontRequireReceiver avoids an error for soldiers that have no
					// die_with_air_strike.
					enemy_obj.SendMessage ("die_with_air_strike", SendMessageOptions.DontRequireReceiver);
				}
				// Spaces soldiers 0.1 s apart, so 20 soldiers take 2 s. The coroutine dies with
				// the object, so only about the first 65 soldiers are reached.
				yield return new WaitForSeconds (0.1f);
			}
		}

		GameObject[] enemy_infantry;
		enemy_infantry = GameObject.FindGameObjectsWithTag ("Enemy");
		if (enemy_infantry.Length > 0) {
			foreach (GameObject enemy_obj in enemy_infantry) {

			}
		}

	}
}
