/*
 * Raises static bang_effect on Awake; clears it on disable or destroy.
 */
using UnityEngine;

public class BangBang : MonoBehaviour
{
	public static bool bang_effect;
	void Awake ()
	{
			bang_effect = true;
	}
	void OnDisable ()
	{
		bang_effect = false;
	}
	void OnDestroy ()
	{
		bang_effect = false;
	}
}
