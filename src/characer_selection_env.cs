using UnityEngine;

public class characer_selection_env : MonoBehaviour 
{
	public GameObject[] characters;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Shows only the character at id. An id outside characters throws after all of them are
	/// already hidden.
	/// </summary>
	public void make_charater_on(int id)
	{
		foreach(GameObject obj in characters)
		{
			obj.SetActive (false);
		}
		characters [id].SetActive (true);

	}


	public void make_allcharater_off()
	{
		foreach(GameObject obj in characters)
		{
			obj.SetActive (false);
		}
	}

}
