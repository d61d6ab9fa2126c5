/*
 * Serializable group of the stats screen's flag and of texts showing totals for games, baskets,
 * kinds of shot and coins.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class StatsMenu
{
    public bool isStstsMenuScreenOn;
    public Text totalGamesText,
        totalBasketsText,
        totalCleanShotsText,
        totalHighShotsText,
        totalOffTheBoardText,
        totalCoinsText;
}
