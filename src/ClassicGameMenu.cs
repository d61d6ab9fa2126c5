/*
 * Serializable pair of the classic mode's timer slider and its UI root.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ClassicGameMenu
{
    public Slider timerSlider;
    public GameObject classicGameplayUI;
}
