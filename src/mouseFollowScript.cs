/*
 * While the left mouse button is held, moves the object under the cursor, 12 units in front of
 * Camera.main.
 */
using UnityEngine;

public class mouseFollowScript : MonoBehaviour 
{
	void Update () 
	{
		if (Input.GetMouseButton (0)) 
		{
			
			Vector3 mousePos = Input.mousePosition;
			mousePos.z = 12f;

			Vector3 mousePosition = Camera.main.ScreenToWorldPoint (mousePos);
			transform.position = mousePosition;
		}
	}
}
