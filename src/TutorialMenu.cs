/*
 * Serializable holder for the tutorial screen's visibility flag and play button.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class TutorialMenu
{
    public bool isTutorialMenuScreenOn;

    public Button playBtn;
}
