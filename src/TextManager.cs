/*
 * Copies the text of another Text component into this one every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextManager : MonoBehaviour {

	   [SerializeField]
    public Text input;
     Text Textfield;
    void Start()
    {
		Textfield = GetComponent<Text>();
		Textfield.text = "";
    }

	void Update()
	{
        Textfield.text = input.text;
	}
}
