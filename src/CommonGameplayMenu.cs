/*
 * Serializable group of UI shared by both game modes: score, multiplier, coin and score-reason
 * texts, a jump button, a timer flag, and a template and parent for spawned score popups.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class CommonGameplayMenu
{
    public bool isCommonGameplayScreenOn;
    public Image vintageImage;
    public Button  jumpBtn;

    public bool isTimerStarted;

    public Text reasonForScoreUIText,
        multiplierUIText,
        currentScoreUIText,
        coinsText;

    public GameObject incrementedScoreInstantiatedGameobject,
        incrementedScoreInstantiatedGameobjectParent;
}
