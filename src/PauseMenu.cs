/*
 * Serializable holder of one flag that records whether the pause menu is open.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class PauseMenu
{
    public bool isPauseMenuOpen;
}
