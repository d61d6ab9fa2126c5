/*
 * Serializable group of the court shop's fields; the court list starts as an empty list rather
 * than null.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class PurchaseCourtsMenu
{

    public bool isPurchaseCourtsScreenOn;
    public Text availableCoinsText;

    public Button backBtn;

    public List<GameObject> allBGAvailable = new List<GameObject>();
}
