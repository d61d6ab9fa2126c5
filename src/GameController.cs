/*
 * Holds the gameplay's ball, baskets and out-of-view markers and the flags that the menus read.
 * Starting either mode shows the ball again and starts UIManager's timer with that mode's time
 * step; the timer runs on UIManager, so its StopAllCoroutines ends it.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    public static GameController _instance;

    public GameObject basketBall,
        basketLeft,
        basketRight,
        extremeLeftOut,
        extremeRightOut;

    // Template of the celebration shown when the high score is broken.
    public GameObject particleOnHighScoreBreak;

    public bool isGameOver,
        isBallGoingLeft,
        checkForInstantiateParticleOnlyOnceInGameolay;

    private void Awake()
    {
        _instance = this;
    }

    public void ClassicEndlessGameplayStart()
    {
        StartGameplay(UIManager._instance.timeStepForClassicGameplayUpdateOfUiSlider);
    }

    public void TimeTrialGameplayStart()
    {
        StartGameplay(UIManager._instance.timeStepForTimetrialUpdateTimer);
    }

    private void StartGameplay(float timeStep)
    {
        // Home and game over hide the ball.
        basketBall.SetActive(true);
        // The high score celebration may play once in this game.
        checkForInstantiateParticleOnlyOnceInGameolay = true;
        UIManager._instance.StartCoroutine(UIManager._instance.UpdateTimerForGameplayAccordingToGameplayType(timeStep));
    }

    public void InstantiateParticleOnHighScoreBreak()
    {
        Instantiate(particleOnHighScoreBreak);
    }
}
