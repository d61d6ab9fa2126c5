/*
 * Plays the game's sounds through several AudioSources, one per kind of sound, by assigning a clip
 * and calling Play, so a new sound on a source cuts off whatever that source was playing. Awake
 * publishes one instance in a static field for other scripts to call. Every frame Update rewrites
 * the volumes from isMusicOn and isSoundOn, so flipping a flag takes effect on the next frame
 * without further calls. The fire-ball source is only muted by that loop: it is raised only by
 * the basket sound, depending on the score multiplier.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Holds whichever instance ran Awake last; nothing stops a second one from replacing it.
    /// </summary>
    public static SoundManager _instance;

    public AudioSource soundEffectAudioSource,
        mainMusicAudioSource,
        coinAudioSource,
        ballSoundsAudioSource,
        basketAudioSource,
        fireBallAudioSource,
        crowdAudioSource;

    public AudioClip whistleClip,
        UITapClip,
        ballAirForceClip,
        ballDrippleClip,
        ballHitOnRingClip,
        ballInBasketClip,
        coinCollectClip,
        fireBallClip,
        fireBallInBasketClip,
        gameOverClip,
        crowd1Clip,
        crowd2Clip,
        crowd3Clip,
        crowd4Clip,
        crowd5Clip;

    public bool isSoundOn,
        isMusicOn,
        isVibrationOn;

    private void Awake()
    {
        _instance = this;
    }

    private void Start()
    {
        // Starts muted, and Update never raises this source, so it stays silent until a basket is
        // scored at multiplier 5 or more.
        fireBallAudioSource.volume = 0;
    }

    private void Update()
    {
        // Music plays at half volume when on; this runs every frame, so any volume set elsewhere
        // on this source is overwritten.
        if (isMusicOn) mainMusicAudioSource.volume = 0.5f;
        else mainMusicAudioSource.volume = 0;

        // isVibrationOn is not read here; only the sound and music flags drive volumes.
        if (isSoundOn)
        {
            soundEffectAudioSource.volume = 1;
            coinAudioSource.volume = 1;
            ballSoundsAudioSource.volume = 1;
            crowdAudioSource.volume = 1;
            basketAudioSource.volume = 1;
        }
        else
        {
            soundEffectAudioSource.volume = 0;
            coinAudioSource.volume = 0;
            ballSoundsAudioSource.volume = 0;
            crowdAudioSource.volume = 0;
            basketAudioSource.volume = 0;
            fireBallAudioSource.volume = 0;
        }
    }

    public void PlayWhistleClip()
    {
        soundEffectAudioSource.clip = whistleClip;
        soundEffectAudioSource.Play();
    }

    public void PlayUIClickClip()
    {
        soundEffectAudioSource.clip = UITapClip;
        soundEffectAudioSource.Play();
    }

    public void PlayBallDrippleClip()
    {
        // Dribble, air and ring-hit sounds share one source, so each interrupts the previous one.
        ballSoundsAudioSource.clip = ballDrippleClip;
        ballSoundsAudioSource.Play();
    }

    public void PlayBallAirForceClip()
    {
        ballSoundsAudioSource.clip = ballAirForceClip;
        ballSoundsAudioSource.Play();
    }

    public void PlayBallHitOnRingClip()
    {
        ballSoundsAudioSource.clip = ballHitOnRingClip;
        ballSoundsAudioSource.Play();
    }

    public void PlayBallInBasketClip()
    {
        // For example, multiplier 4 plays ballInBasketClip and silences the fire loop, while
        // multiplier 5 plays fireBallInBasketClip and raises the loop only if sound is on. Update
        // mutes the fire source only while sound is off; else it keeps its last volume until the
        // next basket.
        if (ScoreManager._instance.multiplier < 5)
        {
            basketAudioSource.clip = ballInBasketClip;
            fireBallAudioSource.volume = 0;
        }
        else
        {
            basketAudioSource.clip = fireBallInBasketClip;
            if (isSoundOn)
                fireBallAudioSource.volume = 1;
        }

        basketAudioSource.Play();
    }

    public void PlayCoinCollectedClip()
    {
        coinAudioSource.clip = coinCollectClip;
        coinAudioSource.Play();
    }

    public void PlayCrowdClip()
    {
        // The integer Range excludes its upper bound, so rand is 0 to 4, and each of the five
        // crowd clips is equally likely.
        int rand = UnityEngine.Random.Range(0, 5);
        if (rand == 0)
        {
            crowdAudioSource.clip = crowd1Clip;
        }

        if (rand == 1)
        {
            crowdAudioSource.clip = crowd2Clip;
        }

        if (rand == 2)
        {
            crowdAudioSource.clip = crowd3Clip;
        }

        if (rand == 3)
        {
            crowdAudioSource.clip = crowd4Clip;
        }

        if (rand == 4)
        {
            crowdAudioSource.clip = crowd5Clip;
        }

        crowdAudioSource.Play();
    }

    public void PlayGameOverClip()
    {
        soundEffectAudioSource.clip = gameOverClip;
        soundEffectAudioSource.Play();
    }
}
