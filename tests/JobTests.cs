/*
 * One test a job of the game, then the rules those jobs rest on, each on a new scene that
 * example/ builds, from cleared PlayerPrefs, clicking its buttons by name.
 */
using System;
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests share static state: FrameLoop's lists and clock, PlayerPrefs, each manager's _instance
/// and Console's output. That is why the assembly turns off parallel runs. xUnit builds a new
/// instance for each test, so every test starts from the constructor.
/// </summary>
public class JobTests
{
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// These properties read _instance on each use, so after a Launch they reach the new scene's
    /// objects, which replace the old ones in Awake on the first frame.
    /// </summary>
    UIManager ui => UIManager._instance;
    SoundManager sounds => SoundManager._instance;
    GameController game => GameController._instance;
    ScoreManager scores => ScoreManager._instance;
    CommonGameplayMenu common => ui.commonGameplayMenu;
    Slider slider => ui.classicGameMenu.timerSlider;
    string timer => ui.timeTrialGameMenu.timerText.text;

    public JobTests()
    {
        Console.SetOut(output);
        // The first PlayerPrefs call loads the prefs file if there is one. Clearing right after it
        // means no saved value reaches a test, and no test calls Save.
        PlayerPrefs.DeleteAll();
        Launch();
    }

    /// <summary>
    /// The one frame after Build runs every Awake and Start, which saves the defaults on a first
    /// launch. The PlayerPrefs in memory carry over, so Launch acts like restarting the game.
    /// </summary>
    static void Launch()
    {
        SceneBuilder.Build();
        FrameLoop.Frame();
    }

    static void Click(string name) => Assert.True(SceneBuilder.Click(name), name + " is not on screen");

    /// <summary>
    /// This works only for buttons that Fill created from a field, since AddButton buttons have no
    /// Image.
    /// </summary>
    static Sprite SpriteOf(Button button) => button.GetComponent<Image>().sprite;

    /// <summary>
    /// Names come in this fixed panel order, so callers must list them in that order, as in
    /// "purchaseBallsPanel", "gameOverPanel". Only each panel's own flag is checked.
    /// </summary>
    void AssertOpen(params string[] panels) => Assert.Equal(panels, new[] { ui.mainMenuPanel, ui.tutorialPanel, ui.statsPanel, ui.settingsPanel, ui.purchaseBallsPanel,
        ui.purchaseCourtsPanel, ui.gameplayPanel, ui.pauseMenuPanel, ui.gameOverPanel }.Where(p => p.activeSelf).Select(p => p.name));

    /// <summary>
    /// Marking the tutorial as seen makes playBtn start the game at once. The time-trial path
    /// assumes the saved mode is still CLASSIC, as after the cleared prefs, so one toggle selects
    /// TIME.
    /// </summary>
    void Play(bool timeTrial = false)
    {
        PlayerPrefs.SetString("DidPlayedTutorialScreenBefore", "Yes");
        if (timeTrial)
            Click("toggleGameplayBtn");
        Click("playBtn");
    }

    /// <summary>
    /// This loops frame by frame until the game reports game over, and would not return if the
    /// timer never ran out.
    /// </summary>
    void RunOutTheTimer()
    {
        while (!game.isGameOver)
            FrameLoop.Frame();
    }

    // Runs out the timer, then until the game-over panel is open.
    void EndGame()
    {
        // The three extra seconds cover the slow-down before the game-over panel.
        // GameOverSlowsDown shows that panel open by then (1 s + 2 s).
        RunOutTheTimer();
        FrameLoop.Run(3);
    }

    [Fact]
    public void LaunchSavesTheDefaultsAndShowsTheMainMenuAlone()
    {
        // A first launch stores these defaults. Each is read later as a string or an int, matching
        // how it was saved.
        Assert.Equal("False", PlayerPrefs.GetString("IsPlayingForFirstTime"));
        Assert.Equal("CLASSIC", PlayerPrefs.GetString("GameplayChosen"));
        Assert.All(new[] { "IsSoundsOn", "IsMusicOn", "IsVibrationOn" }, key => Assert.Equal("true", PlayerPrefs.GetString(key)));
        Assert.Equal("UnLocked", PlayerPrefs.GetString("Ball0"));
        Assert.Equal("UnLocked", PlayerPrefs.GetString("IsCourtLocked0"));
        Assert.Equal(200, PlayerPrefs.GetInt("NextMilestoneForBaskets"));
        AssertOpen("mainMenuPanel");
        Assert.Same(ui.mainMenu.classicEndlessGameSprite, SpriteOf(ui.mainMenu.toggleGameplayBtn));
        Assert.Same(ui.settingsMenu.soundsOnSprite, SpriteOf(ui.settingsMenu.toggleSoundEffectsBtn));
        Assert.Same(ui.settingsMenu.musicOnSprite, SpriteOf(ui.settingsMenu.toggleMusicBtn));
        Assert.Same(ui.settingsMenu.vibrationOnSprite, SpriteOf(ui.settingsMenu.toggleVibrationBtn));
        Assert.True(sounds.isSoundOn && sounds.isMusicOn && sounds.isVibrationOn);
        Assert.Equal("", common.reasonForScoreUIText.text + common.multiplierUIText.text);
        Assert.Equal("0", common.currentScoreUIText.text);
        // A relaunch reads the saved best score into the main menu.
        PlayerPrefs.SetInt("BestScoreClassicEndless", 42);
        Launch();
        Assert.Equal("42", ui.mainMenu.bestScoreText.text);
    }

    [Fact]
    public void ALaterLaunchRestoresTheSavedModeAndSettings()
    {
        Click("toggleGameplayBtn");
        Click("settingsBtn");
        Click("toggleMusicBtn");
        // Launch does not reload the prefs file, so this checks state the new scene restores from
        // PlayerPrefs in memory.
        Launch();
        Assert.Equal("TIME", PlayerPrefs.GetString("GameplayChosen"));
        Assert.Same(ui.mainMenu.timeTrialGameSprite, SpriteOf(ui.mainMenu.toggleGameplayBtn));
        Assert.Same(ui.settingsMenu.musicOffSprite, SpriteOf(ui.settingsMenu.toggleMusicBtn));
        Assert.False(sounds.isMusicOn);
        Assert.True(sounds.isSoundOn);
    }

    [Fact]
    public void EscapeQuitsOnlyFromTheMainMenu()
    {
        Click("settingsBtn");
        // From settings, Escape must not quit. Back on the main menu alone, it does.
        FrameLoop.Press(KeyCode.Escape);
        Assert.False(FrameLoop.quitRequested);
        Click("settingsBackBtn");
        FrameLoop.Press(KeyCode.Escape);
        Assert.True(FrameLoop.quitRequested);
    }

    [Fact]
    public void ModeToggleSwitchesSpriteSavedModeBestScoreAndPlay()
    {
        // The time-trial best score is set before toggling, so the menu shows 7 for TIME and 0 for
        // CLASSIC.
        PlayerPrefs.SetInt("BestScoreTimeTrial", 7);
        Click("toggleGameplayBtn");
        Assert.Same(ui.mainMenu.timeTrialGameSprite, SpriteOf(ui.mainMenu.toggleGameplayBtn));
        Assert.Equal("TIME", PlayerPrefs.GetString("GameplayChosen"));
        Assert.Equal("7", ui.mainMenu.bestScoreText.text);
        Click("toggleGameplayBtn");
        Assert.Same(ui.mainMenu.classicEndlessGameSprite, SpriteOf(ui.mainMenu.toggleGameplayBtn));
        Assert.Equal("CLASSIC", PlayerPrefs.GetString("GameplayChosen"));
        Assert.Equal("0", ui.mainMenu.bestScoreText.text);
        Click("toggleGameplayBtn");
        Click("playBtn");
        Assert.Equal("TimeTrial", ui.currentGameplayType);
    }

    [Fact]
    public void ClassicShowsTheTutorialFirstLaterPlaysAtOnceAndDrainsTheSlider()
    {
        // With the tutorial not yet seen, playBtn opens the tutorial and plays the whistle.
        Click("playBtn");
        Assert.Same(sounds.whistleClip, sounds.soundEffectAudioSource.clip);
        AssertOpen("tutorialPanel");
        Launch();
        Play();
        AssertOpen("gameplayPanel");
        Assert.True(ui.classicGameMenu.classicGameplayUI.activeSelf);
        Assert.False(ui.timeTrialGameMenu.timeTrialGameplayUI.activeSelf);
        // The first step runs at once, because StartCoroutine runs to the first yield: 1 - 0.001 =
        // 0.999. Sixty frames later the slider is 0.999 - 60 × 0.001 = 0.939.
        Assert.Equal(0.999, slider.value, 4);
        FrameLoop.Run(1);
        Assert.Equal(0.939, slider.value, 3);
    }

    [Fact]
    public void TheSliderDrainsFasterFromScore80()
    {
        Play();
        scores.score = 80;
        FrameLoop.Run(1);
        // From score 80 the expected step is 0.0025 a frame: 0.999 - 60 × 0.0025 = 0.849.
        Assert.Equal(0.999 - 60 * 0.0025, slider.value, 3);
    }

    [Fact]
    public void AnEmptySliderEndsTheClassicGame()
    {
        Play();
        // At 0.001 a frame, 0.999 lasts about 999 frames, or 16.65 s. After 990 frames (16.5 s)
        // about 0.009 is left, and one more second empties the slider.
        FrameLoop.Run(16.5f);
        Assert.False(game.isGameOver);
        FrameLoop.Run(1);
        Assert.True(game.isGameOver);
        Assert.Equal(0, slider.value);
    }

    [Fact]
    public void TimeTrialCountsDownFrom60AndEndsAt0()
    {
        Play(timeTrial: true);
        Assert.True(ui.timeTrialGameMenu.timeTrialGameplayUI.activeSelf);
        Assert.False(ui.classicGameMenu.classicGameplayUI.activeSelf);
        // The timer starts at 60 and loses 1 each second of game time. It reads "0" at 60 s and
        // stays there after game over.
        Assert.Equal("60", timer);
        FrameLoop.Run(1);
        Assert.Equal("59", timer);
        FrameLoop.Run(59);
        Assert.Equal("0", timer);
        Assert.True(game.isGameOver);
        FrameLoop.Run(5);
        Assert.Equal("0", timer);
        AssertOpen("gameOverPanel");
    }

    [Fact]
    public void TutorialPlayStartsTheChosenModeAndIsNotShownAgain()
    {
        // Both the main menu and the tutorial have a playBtn. The second click reaches the
        // tutorial's button because the main menu is then hidden.
        Click("playBtn");
        Click("playBtn");
        AssertOpen("gameplayPanel");
        Assert.Equal("Yes", PlayerPrefs.GetString("DidPlayedTutorialScreenBefore"));
        FrameLoop.Run(1);
        Assert.Equal(0.939, slider.value, 3);
        Click("pauseBtn");
        Click("homeBtn");
        // The tutorial flag saved by the first play lets this play skip the tutorial.
        Click("playBtn");
        AssertOpen("gameplayPanel");
    }

    [Fact]
    public void GameOverSlowsDownThenOpensTheGameOverPanel()
    {
        Play();
        // The high-score flag is forced so that game over plays the celebration, which shows up as
        // a clone at the root.
        scores.didBreakTheHighScoreThisTime = true;
        RunOutTheTimer();
        FrameLoop.Run(1);
        // About a second after the timer runs out, time runs below half speed. FrameLoop frames
        // then cover less game time, since deltaTime is timeScale / 60.
        Assert.True(Time.timeScale < 0.5f);
        Assert.True(common.vintageImage.gameObject.activeSelf);
        Assert.Same(sounds.gameOverClip, sounds.soundEffectAudioSource.clip);
        Assert.False(common.jumpBtn.gameObject.activeSelf);
        Assert.Contains("vibrate", output.ToString());
        AssertOpen("gameplayPanel");
        FrameLoop.Run(2);
        AssertOpen("gameOverPanel");
        Assert.Equal(1, Time.timeScale);
        Assert.False(game.basketBall.activeSelf);
        // With no coins and a price of 100, 100 coins are still needed and the unlock button shows
        // the not-available sprite.
        Assert.Equal("100", ui.gameOverMenu.coinsRemainingToUnlockNextBallText.text);
        Assert.Same(ui.gameOverMenu.isNewBallNotAvailableSprite, SpriteOf(ui.gameOverMenu.unlockANewBallBtn));
        Assert.Equal(0, sounds.fireBallAudioSource.volume);
        Assert.True(PlayerBallProperties._instance.particleEffectBefore5XMultiplierWithBall.activeSelf);
        Assert.False(PlayerBallProperties._instance.particleEffectAfter5XMultiplierWithBall.activeSelf);
        Assert.Contains("ad shown", output.ToString());
        Click("restartBtn");
        EndGame();
        // The clone count covers two finished games, and only one celebration is expected over
        // both.
        Assert.Single(SceneManager.GetActiveScene().GetRootGameObjects(), o => o.name == "particleOnHighScoreBreak(Clone)");
    }

    [Fact]
    public void EnoughCoinsOfferTheNextBall()
    {
        // The coins are saved before Launch so that ScoreManager.Start reads them. 150 ≥ 100, so
        // the ball is offered.
        PlayerPrefs.SetInt("TotalCoins", 150);
        Launch();
        Play();
        EndGame();
        Assert.Equal("0", ui.gameOverMenu.coinsRemainingToUnlockNextBallText.text);
        Assert.Same(ui.gameOverMenu.isNewBallAvailableSprite, SpriteOf(ui.gameOverMenu.unlockANewBallBtn));
    }

    [Fact]
    public void ABasketWhileGameOverIsPendingIsABuzzerBeater()
    {
        Play();
        RunOutTheTimer();
        // At 0.2 s into the slow-down the game over is still pending when a basket arrives.
        FrameLoop.Run(0.2f);
        ui.CheckIfBasketWhenTimeAlreadyRanOut();
        ui.ResetTimerSliderAfterEverySuccessfulScore();
        Assert.Equal("BUZZER BEATER", common.reasonForScoreUIText.text);
        Assert.True(common.jumpBtn.gameObject.activeSelf);
        Assert.Equal(1, Time.timeScale);
        FrameLoop.Run(3);
        AssertOpen("gameplayPanel");
        // The basket refills the slider to 1 and the game goes on at full speed: 1 - 180 × 0.001 =
        // 0.82 after 3 s.
        Assert.Equal(1 - 180 * 0.001, slider.value, 3);
    }

    [Fact]
    public void ATimeTrialBuzzerBeaterAtZeroStillEndsTheGame()
    {
        Play(timeTrial: true);
        RunOutTheTimer();
        // In time trial, a basket after the clock reaches 0 still leads to the game-over panel.
        ui.CheckIfBasketWhenTimeAlreadyRanOut();
        FrameLoop.Run(3);
        AssertOpen("gameOverPanel");
    }

    [Fact]
    public void AScoreZoomsTheScoreAndSlidesTheTextsInAndOut()
    {
        Play();
        scores.score = 12;
        scores.multiplier = 3;
        ui.UpdatingCurrentScoreOnUI();
        Assert.Equal("12", common.currentScoreUIText.text);
        Assert.Equal("3X COMBO", common.multiplierUIText.text);
        FrameLoop.Run(0.1f);
        // The score text grows to scale 2 about 0.1 s after the score and is back to 1 by 0.4 s.
        // The combo text has slid to x 0 by then.
        Assert.Equal(2, common.currentScoreUIText.transform.localScale.x);
        FrameLoop.Run(0.3f);
        Assert.Equal(1, common.currentScoreUIText.transform.localScale.x);
        Assert.Equal(0, common.multiplierUIText.transform.localPosition.x);
        FrameLoop.Run(1.5f);
        // By 1.9 s the reason text has slid out to x 1200.
        Assert.Equal(1200, common.reasonForScoreUIText.transform.localPosition.x);
        scores.multiplier = 1;
        ui.UpdatingCurrentScoreOnUI();
        // A multiplier of 1 shows no combo text, while 3 shows "3X COMBO".
        Assert.Equal("", common.multiplierUIText.text);
    }

    [Fact]
    public void AReasonClearsAfterASecondAndAHalfAndPopupsAppearOppositeTheBall()
    {
        Play();
        common.multiplierUIText.text = "2X COMBO";
        ui.AssignAReasonForScore("SWISH");
        FrameLoop.Run(1.4f);
        Assert.Equal("SWISH", common.reasonForScoreUIText.text);
        FrameLoop.Run(0.2f);
        // About 1.5 s after a reason, both the reason and the combo text are empty.
        Assert.Equal("", common.reasonForScoreUIText.text + common.multiplierUIText.text);
        game.isBallGoingLeft = true;
        ui.InstantiateIncrementedScoreText();
        game.isBallGoingLeft = false;
        ui.InstantiateIncrementedScoreText();
        Transform popups = common.incrementedScoreInstantiatedGameobjectParent.transform;
        // Popups appear on the side opposite the ball's heading, at x 1 while it goes left and at
        // x -1 while it goes right. They are listed in creation order.
        Assert.Equal(new[] { 1f, -1f }, popups.Cast<Transform>().Select(t => t.localPosition.x));
        ui.ResetTimerSliderAfterEverySuccessfulScore();
        Assert.Equal(1, slider.value);
    }

    [Fact]
    public void SwitchSideFlipsTheBallsHeading()
    {
        Play();
        Click("switchSideBtn");
        Assert.True(game.isBallGoingLeft);
        Click("switchSideBtn");
        Assert.False(game.isBallGoingLeft);
    }

    [Fact]
    public void PauseFreezesTheTimerAndResumeRestoresIt()
    {
        Play(timeTrial: true);
        Click("pauseBtn");
        AssertOpen("pauseMenuPanel");
        // With timeScale 0 each frame adds no game time, so no WaitForSeconds comes due and the
        // timer holds at "60".
        Assert.Equal(0, Time.timeScale);
        FrameLoop.Run(3);
        Assert.Equal("60", timer);
        Click("resumeBtn");
        AssertOpen("gameplayPanel");
        FrameLoop.Run(1);
        Assert.Equal("59", timer);
    }

    [Fact]
    public void RestartFromPauseResetsAndStartsTheSameModeAfresh()
    {
        Play();
        FrameLoop.Run(2);
        scores.score = 5;
        common.currentScoreUIText.text = "5";
        // The ball and a basket are moved by hand so the test can check that a restart puts them
        // back.
        game.basketBall.transform.localPosition = new Vector3(1, 1, 0);
        game.basketLeft.transform.localPosition = new Vector3(-2, 1, 0);
        Click("pauseBtn");
        Click("restartBtn");
        AssertOpen("gameplayPanel");
        Assert.Equal(0, scores.score);
        Assert.Equal("0", common.currentScoreUIText.text);
        Assert.Equal(new Vector3(0, -2.5f, 0), game.basketBall.transform.localPosition);
        Assert.Equal(-4, game.basketLeft.transform.localPosition.x);
        // A restart plays the whistle, as a fresh start does.
        Assert.Same(sounds.whistleClip, sounds.soundEffectAudioSource.clip);
        FrameLoop.Run(1);
        Assert.Equal(0.939, slider.value, 3);
    }

    [Fact]
    public void RestartFromGameOverStartsTheSameModeAfresh()
    {
        Play(timeTrial: true);
        EndGame();
        // The score is set after game over to check that a restart clears it.
        scores.score = 3;
        Click("restartBtn");
        AssertOpen("gameplayPanel");
        Assert.True(game.basketBall.activeSelf);
        Assert.Equal(0, scores.score);
        FrameLoop.Run(1);
        Assert.Equal("59", timer);
    }

    [Fact]
    public void HomeFromPauseOrGameOverReturnsToTheMainMenu()
    {
        PlayerPrefs.SetInt("BestScoreClassicEndless", 9);
        Play();
        Click("pauseBtn");
        Click("homeBtn");
        AssertOpen("mainMenuPanel");
        Assert.False(game.basketBall.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("9", ui.mainMenu.bestScoreText.text);
        Click("playBtn");
        EndGame();
        // The ball shop opens over the game-over panel. Its backBtn is the one found, since the
        // court shop's backBtn is hidden.
        Click("unlockANewBallBtn");
        Click("backBtn");
        Click("homeBtn");
        AssertOpen("mainMenuPanel");
        Click("purchaseBallsBtn");
        Click("backBtn");
        AssertOpen("mainMenuPanel");
    }

    [Fact]
    public void StatsShowTheSavedTotals()
    {
        string[] keys = { "TotalGames", "TotalBaskets", "TotalCleanShots", "TotalHighShots", "TotalOffTheBoardShots", "TotalCoins" };
        // Each key is stored as its index + 1, so the texts must read "1" through "6" in the same
        // order.
        for (int i = 0; i < keys.Length; i++)
            PlayerPrefs.SetInt(keys[i], i + 1);
        Click("statsBtn");
        AssertOpen("statsPanel");
        StatsMenu stats = ui.statsMenu;
        Assert.Equal(new[] { "1", "2", "3", "4", "5", "6" }, new[] { stats.totalGamesText, stats.totalBasketsText,
            stats.totalCleanShotsText, stats.totalHighShotsText, stats.totalOffTheBoardText, stats.totalCoinsText }.Select(t => t.text));
        Click("statsBackBtn");
        AssertOpen("mainMenuPanel");
    }

    [Fact]
    public void SettingsToggleTheSavedFlagsSpritesAndVolumes()
    {
        Click("settingsBtn");
        AssertOpen("settingsPanel");
        Click("toggleSoundEffectsBtn");
        Click("toggleMusicBtn");
        Assert.Equal("false", PlayerPrefs.GetString("IsSoundsOn"));
        Assert.Equal("false", PlayerPrefs.GetString("IsMusicOn"));
        Assert.Same(ui.settingsMenu.soundsOffSprite, SpriteOf(ui.settingsMenu.toggleSoundEffectsBtn));
        Assert.False(sounds.isSoundOn || sounds.isMusicOn);
        // Off means volume 0 for the basket and music sources. Turning music back on restores 0.5,
        // not 1.
        Assert.Equal(0, sounds.basketAudioSource.volume + sounds.mainMusicAudioSource.volume);
        Click("toggleMusicBtn");
        Assert.Equal("true", PlayerPrefs.GetString("IsMusicOn"));
        Assert.Same(ui.settingsMenu.musicOnSprite, SpriteOf(ui.settingsMenu.toggleMusicBtn));
        Assert.Equal(0.5f, sounds.mainMusicAudioSource.volume);
        Click("settingsBackBtn");
        AssertOpen("mainMenuPanel");
    }

    [Fact]
    public void WithVibrationOffGameOverDoesNotVibrate()
    {
        Click("settingsBtn");
        Click("toggleVibrationBtn");
        Assert.Equal("false", PlayerPrefs.GetString("IsVibrationOn"));
        Assert.Same(ui.settingsMenu.vibrationOffSprite, SpriteOf(ui.settingsMenu.toggleVibrationBtn));
        Click("settingsBackBtn");
        Play();
        EndGame();
        // With vibration off, "vibrate" must never appear, even through a game over.
        Assert.DoesNotContain("vibrate", output.ToString());
    }

    [Fact]
    public void BallShopOpensFromTheMainMenuAndOverGameOver()
    {
        Click("purchaseBallsBtn");
        AssertOpen("purchaseBallsPanel");
        Click("backBtn");
        AssertOpen("mainMenuPanel");
        Play();
        EndGame();
        // The coins are saved after game over, yet the shop shows 150, so the shop must read the
        // coin count when it opens.
        PlayerPrefs.SetInt("TotalCoins", 150);
        Click("unlockANewBallBtn");
        AssertOpen("purchaseBallsPanel", "gameOverPanel");
        Assert.Equal("150", ui.purchaseBallsMenu.availableCoinsText.text);
        Click("backBtn");
        AssertOpen("gameOverPanel");
    }

    [Fact]
    public void CourtShopSelectsOnlyUnlockedCourts()
    {
        Click("purchaseCourtsBtn");
        AssertOpen("purchaseCourtsPanel");
        // Court 1 is still locked, so the selection stays at 0 and only court 0 is shown.
        Click("court1Btn");
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedCourt"));
        Assert.Equal(new[] { true, false, false }, ui.purchaseCourtsMenu.allBGAvailable.Select(c => c.activeSelf));
        // Once court 1 is marked "UnLocked", the same click selects it and swaps which court is
        // shown.
        PlayerPrefs.SetString("IsCourtLocked1", "UnLocked");
        Click("court1Btn");
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedCourt"));
        Assert.Equal(new[] { false, true, false }, ui.purchaseCourtsMenu.allBGAvailable.Select(c => c.activeSelf));
        Click("backBtn");
        AssertOpen("mainMenuPanel");
    }

    [Fact]
    public void ResetDataClearsThePrefsAndTheStoreButtonOpensItsAddress()
    {
        Click("storeBtn");
        Assert.Contains("open url: http://www.tizenstore.com/", output.ToString());
        Click("resetDataBtn");
        // Reset data empties the prefs, so a key that was saved at launch reads back as "".
        Assert.Equal("", PlayerPrefs.GetString("IsPlayingForFirstTime"));
    }

    [Fact]
    public void EachSoundPlaysItsClipOnItsSource()
    {
        SoundManager s = sounds;
        var plays = new (Action play, AudioSource source, AudioClip clip)[] {
            (s.PlayWhistleClip, s.soundEffectAudioSource, s.whistleClip), (s.PlayUIClickClip, s.soundEffectAudioSource, s.UITapClip),
            (s.PlayBallDrippleClip, s.ballSoundsAudioSource, s.ballDrippleClip), (s.PlayBallAirForceClip, s.ballSoundsAudioSource, s.ballAirForceClip),
            (s.PlayBallHitOnRingClip, s.ballSoundsAudioSource, s.ballHitOnRingClip), (s.PlayCoinCollectedClip, s.coinAudioSource, s.coinCollectClip),
            (s.PlayGameOverClip, s.soundEffectAudioSource, s.gameOverClip) };
        foreach ((Action play, AudioSource source, AudioClip clip) in plays)
        {
            play();
            Assert.Same(clip, source.clip);
            Assert.EndsWith("sound: " + clip.name + Environment.NewLine, output.ToString());
        }
        AudioClip[] crowd = { s.crowd1Clip, s.crowd2Clip, s.crowd3Clip, s.crowd4Clip, s.crowd5Clip };
        // Two hundred random picks should include all five crowd clips. The chance that any one is
        // missing is about 5 × 0.8^200, roughly 2e-19.
        Assert.Equal(5, Enumerable.Range(0, 200).Select(_ => { s.PlayCrowdClip(); return s.crowdAudioSource.clip; }).Intersect(crowd).Count());
    }

    [Fact]
    public void TheBasketSoundTakesFireFromMultiplier5WhenSoundIsOn()
    {
        // Multiplier 5 is where the fire clip and the fire volume start. With sound off the fire
        // source stays silent even at 5.
        scores.multiplier = 5;
        sounds.PlayBallInBasketClip();
        Assert.Same(sounds.fireBallInBasketClip, sounds.basketAudioSource.clip);
        Assert.Equal(1, sounds.fireBallAudioSource.volume);
        scores.multiplier = 4;
        sounds.PlayBallInBasketClip();
        Assert.Same(sounds.ballInBasketClip, sounds.basketAudioSource.clip);
        Assert.Equal(0, sounds.fireBallAudioSource.volume);
        sounds.isSoundOn = false;
        scores.multiplier = 5;
        sounds.PlayBallInBasketClip();
        Assert.Equal(0, sounds.fireBallAudioSource.volume);
    }

    [Fact]
    public void TaptostartButtonsShowAndHideOnlyTheirOwnPanel()
    {
        Taptostart tap = GameObject.Find("taptostart").GetComponent<Taptostart>();
        GameObject[] panels = { tap.Testpanel, tap.GameplayPanel, tap.Mainpanel, tap.MainMenuPanel };
        string[] suffixes = { "", "1", "2", "4" };
        for (int i = 0; i < 4; i++)
        {
            Click("Btnclick" + suffixes[i]);
            // Each Btnclick opens one more panel, so after button i the first i + 1 panels are
            // open.
            Assert.Equal(panels.Take(i + 1), panels.Where(p => p.activeSelf));
        }
        for (int i = 0; i < 4; i++)
        {
            Click("BackBtnclick" + suffixes[i]);
            // Each back button sits inside its own panel, so the panels must be closed in the
            // order they were opened.
            Assert.Equal(panels.Skip(i + 1), panels.Where(p => p.activeSelf));
        }
    }

    [Fact]
    public void TheCarMovesEachPhysicsStepAndTurnsAtEitherEnd()
    {
        Transform car = GameObject.Find("car").transform;
        TweenMovingCars mover = car.GetComponent<TweenMovingCars>();
        NextPhysicsStep(car);
        // One physics step from x 0 moves the car 0.05 to the right.
        Assert.Equal(0.05f, car.localPosition.x, 4);
        car.localPosition = new Vector3(7.98f, -4, 0);
        // From 7.98 the car turns left, and its x scale flips to -1 so it faces the other way.
        NextPhysicsStep(car);
        Assert.True(mover.isMovingTowardsLeft);
        Assert.Equal(new Vector3(-1, 1, 1), car.localScale);
        NextPhysicsStep(car);
        Assert.Equal(7.98f, car.localPosition.x, 4);
        car.localPosition = new Vector3(-7.98f, -4, 0);
        NextPhysicsStep(car);
        Assert.False(mover.isMovingTowardsLeft);
        Assert.Equal(new Vector3(1, 1, 1), car.localScale);
    }

    /// <summary>
    /// A frame is 1/60 s and a physics step 0.02 s, so some frames run no step and none runs two.
    /// Waiting for x to change therefore advances exactly one step, unless the car does not move.
    /// </summary>
    static void NextPhysicsStep(Transform car)
    {
        float x = car.localPosition.x;
        while (car.localPosition.x == x)
            FrameLoop.Frame();
    }
}
