/*
 * After run_away_next or run_away_previous, runs the character toward target. Once it is within
 * 0.2 units, it stops and tells weapon_selection to show the next or the previous weapon,
 * depending on which call started the run.
 */
using UnityEngine;

public class character_selection_player_movement : MonoBehaviour
{

	public float speed = 5f;
	public weapon_selection weapon_selection_script;
	bool is_running = false;
	public GameObject target;
	public GameObject target_intial;
	int counter = 0;
	/// <summary>
	/// True when the run came from run_away_next; chooses which weapon_selection method fires on
	/// arrival.
	/// </summary>
	bool next_or_pre=false;

	void OnEnable ()
	{
		is_running = false;
	}

	void Update ()
	{
		if (is_running)
		{
			float step = speed * Time.deltaTime;

			transform.position = Vector3.MoveTowards (transform.position, target.transform.position, step);
			transform.LookAt (target.transform);
			// Rotation is reset to zero right after LookAt, so the facing stays fixed while the
			// character moves.
			transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 0));
			counter++;
			// Distance is checked only on every fifth running frame, so arrival can be noticed up
			// to four frames late, while MoveTowards holds the character on the target.
			if (counter >= 5)
			{
				counter = 0;
				float dist = Vector3.Distance (transform.position, target.transform.position);
				if (dist <= 0.2f)
				{
					is_running = false;

                    if (next_or_pre)
                    {
                        weapon_selection_script.next_weapon_btn_click();
                    }
                    else
                    {
                        weapon_selection_script.prev_weapon_btn_click();
                    }
                }
			}
		}
	}

    public void run_away_next()
    {
		transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 0));
		next_or_pre = true;
        GetComponentInChildren<Animator>().SetBool("run", true);
        is_running = true;
    }

    public void run_away_previous()
	{
		transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 0));
		next_or_pre = false;
        GetComponentInChildren<Animator>().SetBool("run", true);
        is_running = true;
    }
}
