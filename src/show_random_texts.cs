using UnityEngine;
using UnityEngine.UI;


public class show_random_texts : MonoBehaviour {

    public string[] texts;
    Text my_text;
    int random_number;
    // Use this for initialization
    void Start ()
    {
	    if(this.gameObject.GetComponent<Text>() != null)
        {
            my_text = this.gameObject.GetComponent<Text>();
        }
        // The upper bound of Random.Range with ints is exclusive, so every index is valid. texts
        // must not be empty, and the object needs a Text component.
        random_number = Random.Range(0, texts.Length);
        my_text.text = texts[random_number];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
