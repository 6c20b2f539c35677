/*
 * Tests whether the character stands on ground in CollisionLayer and stores the answer in
 * isGrounded. The collider is cached in Awake, so IsGrounded needs a CapsuleCollider on this
 * object.
 */
using UnityEngine;

public class character_selection_player_anim : MonoBehaviour {

	public bool isGrounded;
	public GameObject DustEffectLand;

	private CapsuleCollider capsule;
	private Animator animator;
	public AudioClip land_sound;

	public LayerMask CollisionLayer;

	private AudioSource AS;

	public weapon_selection weapon_selection_script;

	public GameObject intail_pos;

	// Use this for initialization
	void OnEnable () {
		
	}
	void Awake ()
	{
		capsule = GetComponent<CapsuleCollider> ();
	}	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		
	}		

	public void run_away_previous(int temp)
	{
	}

	public bool IsGrounded() {
		// The lower sphere is centred radius minus 0.1 above the origin, so it reaches 0.1 below
		// the feet; with radius 0.5 the centre is at 0.4 and the bottom at -0.1.
		Vector3 capsuleBottom = transform.position + Vector3.up * (capsule.radius - 0.1f);

		if (Physics.CheckCapsule (transform.position + capsule.center, capsuleBottom, capsule.radius, CollisionLayer))
		{
			isGrounded = true;
		} else {
			isGrounded = false;
		}

		return isGrounded;
	}

}
