/*
 * Each time the object is enabled, sets its Text to "Buy: " plus the store's localized price for
 * productID.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetLocalPrice : MonoBehaviour {
    private Text thisT;
    public FENLANO.In_App_Purchase_Manager iapM;
    public string productID;
    private void OnEnable()
    {
        thisT = GetComponent<Text>();
        thisT.text = "Buy: " + iapM.GetLocalizedPrice(productID);
    }
}
