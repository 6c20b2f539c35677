// Stand-in for the ads and in-app billing service, the component on the object tagged "ads_obj".
// An ad is only logged. Every purchase answers unpaid: it is logged and nothing is called back.
using UnityEngine;

public class ads_manager : MonoBehaviour
{
	public void get_callback_gameobject (GameObject callback) { }

	public void get_values_of_coins () { }

	public void start_ad () { Debug.Log ("ad shown"); }

	public void start_ad_dev () { Debug.Log ("dev ad shown"); }

	public void buy_cash_pack_1 () { unpaid ("cash_pack_1"); }
	public void buy_cash_pack_2 () { unpaid ("cash_pack_2"); }
	public void buy_cash_pack_3 () { unpaid ("cash_pack_3"); }
	public void buy_cash_pack_4 () { unpaid ("cash_pack_4"); }
	public void buy_SPECIAL_OFFER () { unpaid ("SPECIAL_OFFER"); }
	public void buy_unlock_all_episodes () { unpaid ("unlock_all_episodes"); }
	public void buy_remove_ads () { unpaid ("remove_ads"); }

	void unpaid (string product)
	{
		Debug.Log ("purchase " + product + ": unpaid");
	}
}
