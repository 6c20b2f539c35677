// Stand-in for the device's share sheet: the device is not here, so asking for it is logged.
using UnityEngine;

public class Share : MonoBehaviour
{
	public void share_game ()
	{
		Debug.Log ("share sheet asked for");
	}
}
