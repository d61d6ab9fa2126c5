/*
 * Serializable group of the settings screen's toggle buttons, with an on and an off sprite for
 * each of sound effects, music and vibration, so that each button can show its switch's state.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SettingsMenu
{
    public bool isSettingsMenuScreenOn;
    public Button toggleSoundEffectsBtn;
    public Button toggleMusicBtn;
    public Button toggleVibrationBtn;

    //sprites 
    
    public Sprite soundsOnSprite;
    public Sprite soundsOffSprite;
    public Sprite musicOnSprite;
    public Sprite musicOffSprite;
    public Sprite vibrationOnSprite;
    public Sprite vibrationOffSprite;
}
