/*
 * Labels a level button each frame from the store inventory. When the full-version item's balance
 * is at least 1 it shows only ButtonText, and otherwise it adds TextWhenNotFull on a second line.
 */
using UnityEngine;
using Soomla.Store;
using Soomla.Store.Example;
using UnityEngine.UI;

public class TextManagerFullVersion : MonoBehaviour {

    private Text Textfield;

    [SerializeField]
    public string ButtonText = "LEVEL x";
    public string TextWhenNotFull = "(buy full)";

    void Start()
    {
        Textfield = GetComponent<Text>();
        Textfield.text = "";
    }

    void Update()
    {
        if (StoreInventory.GetItemBalance(ExampleAssets.FULLVERSION_INAPP_ID) >= 1)
        {
            Textfield.text = ButtonText;
        }
        else
        {
            Textfield.text = ButtonText + "\n" + TextWhenNotFull;
        }
    }
}
