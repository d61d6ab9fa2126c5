/*
 * Sits on the ball: its fire overlay, its particle effects below and from multiplier 5, and a flag
 * that records whether the ball has already called UIManager's game over.
 */
using UnityEngine;

public class PlayerBallProperties : MonoBehaviour
{
    public static PlayerBallProperties _instance;

    public GameObject fireOverlay,
        particleEffectBefore5XMultiplierWithBall,
        particleEffectAfter5XMultiplierWithBall;

    public bool didCalledGameOverOfUIManager;

    private void Awake()
    {
        _instance = this;
    }
}
