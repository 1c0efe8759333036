/*
 * When DoBuy is called, buys the item set in itemID through the scene's SampleIAPManager, which
 * Awake finds once.
 */
using GameDataEditor;
using UnityEngine;


public class DoPurchaseItem : MonoBehaviour
{
    public Enums.InAppPurchasesID itemID;
    private SampleIAPManager iapManager;

    // Use this for initialization
    void Awake()
    {
        iapManager = FindObjectOfType<SampleIAPManager>();
    }

    public void DoBuy()
    {
        iapManager.Purchase(itemID);
    }
}
