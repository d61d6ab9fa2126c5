using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class UIManager : MonoBehaviour {

    public static UIManager _instance;

    public GameObject mainMenuPanel;
    public GameObject tutorialPanel;
    public GameObject statsPanel;
    public GameObject settingsPanel;
    public GameObject purchaseBallsPanel;
	public GameObject purchaseCourtsPanel;
	public GameObject gameplayPanel;
	public GameObject pauseMenuPanel;
	public GameObject gameOverPanel;
    public MainMenu mainMenu;
    public TutorialMenu tutorialMenu;
    public StatsMenu statsMenu;
    public SettingsMenu settingsMenu;
    public PurchaseBallsMenu purchaseBallsMenu;
    public PurchaseCourtsMenu purchaseCourtsMenu;
    public CommonGameplayMenu commonGameplayMenu;
	public ClassicGameMenu classicGameMenu;
	public TimeTrialGameMenu timeTrialGameMenu;
    public PauseMenu pauseMenu;
    public GameOverMenu gameOverMenu;

	public string currentGameplayType;

    public float timeStepForClassicGameplayUpdateOfUiSlider;

    public float timeStepForTimetrialUpdateTimer;

    public int coins;

    bool isZommingIn = true;
    bool isComingInScreen = true;

	void Awake()
	{
		_instance = this;

		//If Player is playing for the first time, we have to use PlayerPrefs  on certain variables
		if (PlayerPrefs.GetString ("IsPlayingForFirstTime") != "False") 
		{
			PlayerPrefs.SetString ("IsPlayingForFirstTime", "False");
            // by default we are going for classic endless gameplay.
            PlayerPrefs.SetString("GameplayChosen", "CLASSIC");
			// by default sound is ON.
			PlayerPrefs.SetString("IsSoundsOn", "true");
			// by default music is ON
			PlayerPrefs.SetString("IsMusicOn", "true");
			// by default vibration is ON
			PlayerPrefs.SetString("IsVibrationOn", "true");
			// by default the first ball is selected
			PlayerPrefs.SetInt ("SelectedBall", 0);
            // by default first court is selected
            PlayerPrefs.SetInt ("SelectedCourt", 0);
            // by default use has the first ball unlocked.
			PlayerPrefs.SetString ("Ball0", "UnLocked");
            // by default user has the first court unlocked.
            PlayerPrefs.SetString("IsCourtLocked0", "UnLocked");

            //By default the first milestone for baskets is 200.
            PlayerPrefs.SetInt("NextMilestoneForBaskets", 200);
		}
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape) && mainMenu.isMainMenuScreenOn)
        {
            Application.Quit();
            Debug.Log("Quitting");
        }
    }

	// Use this for initialization
	void Start () 
	{
        // By default all the panels are off except the mainmenu panel.
		mainMenuPanel.SetActive (true);
        tutorialPanel.SetActive(false);
		statsPanel.SetActive (false);
		settingsPanel.SetActive (false);
		gameplayPanel.SetActive (false);
        pauseMenuPanel.SetActive (false);
		gameOverPanel.SetActive (false);

        mainMenu.isMainMenuScreenOn = true;
        settingsMenu.isSettingsMenuScreenOn = false;
        commonGameplayMenu.isCommonGameplayScreenOn = false;
        

        //Depending upon the last chosen gameplay for user by default, we display that on the Toggle Button and according to that we add fuctionality for the play button
        if (PlayerPrefs.GetString("GameplayChosen") == "TIME")
        {
            mainMenu.toggleGameplayBtn.GetComponent<Image>().sprite = mainMenu.timeTrialGameSprite;
            mainMenu.playBtn.onClick.AddListener(()=>{StartTimeTrialGameplay();});
            mainMenu.bestScoreText.text = PlayerPrefs.GetInt("BestScoreTimeTrial").ToString();
        }
        else if (PlayerPrefs.GetString("GameplayChosen") == "CLASSIC")
        {
            mainMenu.toggleGameplayBtn.GetComponent<Image>().sprite = mainMenu.classicEndlessGameSprite;
            mainMenu.playBtn.onClick.AddListener(()=>{StartClassicEndlessGameplay();});
            mainMenu.bestScoreText.text = PlayerPrefs.GetInt("BestScoreClassicEndless").ToString();
        }

		//Depending upon what was saved onto disk sotorage using player prefs, update the respective buttons and sound managers bool values
		if (PlayerPrefs.GetString("IsSoundsOn") == "true")
		{
			SoundManager._instance.isSoundOn = true;
			settingsMenu.toggleSoundEffectsBtn.GetComponent<Image>().sprite = settingsMenu.soundsOnSprite;
		}
		else
		{
			SoundManager._instance.isSoundOn = false;
			settingsMenu.toggleSoundEffectsBtn.GetComponent<Image>().sprite = settingsMenu.soundsOffSprite;
		}

		if (PlayerPrefs.GetString("IsMusicOn") == "true")
		{
			SoundManager._instance.isMusicOn = true;
			settingsMenu.toggleMusicBtn.GetComponent<Image>().sprite = settingsMenu.musicOnSprite;
		}
		else
		{
			SoundManager._instance.isMusicOn = false;
			settingsMenu.toggleMusicBtn.GetComponent<Image>().sprite = settingsMenu.musicOffSprite;
		}

		if (PlayerPrefs.GetString("IsVibrationOn") == "true")
		{
			SoundManager._instance.isVibrationOn = true;
			settingsMenu.toggleVibrationBtn.GetComponent<Image>().sprite = settingsMenu.vibrationOnSprite;
		}
		else
		{
			SoundManager._instance.isVibrationOn = false;
			settingsMenu.toggleVibrationBtn.GetComponent<Image>().sprite = settingsMenu.vibrationOffSprite;
		}

		//Reset Variables and ui to starting point on launching the game.
        commonGameplayMenu.reasonForScoreUIText.text = string.Empty;
        commonGameplayMenu.multiplierUIText.text = string.Empty;
        commonGameplayMenu.currentScoreUIText.text = "0";

    }

    public void GoToTizenStore()
    {
        PlayerPrefs.DeleteAll();
    }

    public void GoToTizenStore2()
    {
        Application.OpenURL("http://www.tizenstore.com/main/getDetail.as?Id=com.golfball.samplegames");
    }

	//Reset All the necessary things to start a new game
	public void ResetGame()
	{
		ScoreManager._instance.score = 0;
		ScoreManager._instance.multiplier = 0;
        PlayerBallProperties._instance.fireOverlay.SetActive(false); //If the fire ball overlay appeared, we disappear it when we start the  new game.
        _instance.commonGameplayMenu.reasonForScoreUIText.text = string.Empty;
        _instance.commonGameplayMenu.multiplierUIText.text = string.Empty;
        commonGameplayMenu.currentScoreUIText.text = "0";
		GameController._instance.isGameOver = false;
		GameController._instance.CancelInvoke ("DelayInGoingBackLeftBasket");
		GameController._instance.CancelInvoke ("DelayInGoingBackRightBasket");
		StopAllCoroutines ();
		GameController._instance.basketBall.transform.localPosition = new Vector3 (0, -2.5f, 0);
		GameController._instance.basketBall.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
		GameController._instance.basketLeft.transform.localPosition = new Vector3 (GameController._instance.extremeLeftOut.transform.localPosition.x, GameController._instance.basketLeft.transform.localPosition.y, GameController._instance.basketLeft.transform.localPosition.z);
		GameController._instance.basketRight.transform.localPosition = new Vector3 (GameController._instance.extremeRightOut.transform.localPosition.x, GameController._instance.basketRight.transform.localPosition.y, GameController._instance.basketRight.transform.localPosition.z);
	}

    //This function is called when user clicks restart game button from the pause menu
	public void RestartGameFromGameplay()
	{
		TogglePauseMenu ();

        //Rest all the score variables and the UI Text fields for score.
		ResetGame ();
        //On start of the classic endless game, we start with a filled sliders
        classicGameMenu.timerSlider.value = 1;
        //On start of the Timetrial game, we start with 1 minute on the timer
        timeTrialGameMenu.timeRemainingForTimeTrialGame = 60;
        //Probable the jump button would be disappeared if gameover had happened
        commonGameplayMenu.jumpBtn.gameObject.SetActive(true);
        //Depending upon the gameplay we restart.
        if(currentGameplayType == "ClassicEndless")
            GameController._instance.ClassicEndlessGameplayStart();
        else
            GameController._instance.TimeTrialGameplayStart();
        //Whistle sound to indicate that the game has rolled in
        SoundManager._instance.PlayWhistleClip();
	}

    //This function is called when user clicks restart game button from the game over pop up
	public void RestartGame()
	{
        //Rest all the score variables and the UI Text fields for score.
        ResetGame ();
		gameplayPanel.SetActive (true);
		commonGameplayMenu.isCommonGameplayScreenOn = true;
        //On start of the classic endless game, we start with a filled sliders
        classicGameMenu.timerSlider.value = 1;
        //On start of the Timetrial game, we start with 1 minute on the timer
		timeTrialGameMenu.timeRemainingForTimeTrialGame = 60;
        //Probable the jump button would be disappeared if gameover had happened
        commonGameplayMenu.jumpBtn.gameObject.SetActive(true);
		gameOverPanel.SetActive (false);
		gameOverMenu.isGameOverScreenOpen = false;
        //Depending upon the gameplay we restart.
        if(currentGameplayType == "ClassicEndless")
            GameController._instance.ClassicEndlessGameplayStart();
        else
            GameController._instance.TimeTrialGameplayStart();
        //Click sound for the restart button
        SoundManager._instance.PlayUIClickClip();
	}

    private void OpenTutorialPanel()
    {
        tutorialPanel.SetActive(true);
    }

    public void CloseTutorialPanel()
    {
        tutorialPanel.SetActive(false);
        gameplayPanel.SetActive(true);

        //If this function is called, then the game has started in the mode the user has chosen.
        //User will click on the toggle button to select time trial or classic endless mode.
        if(currentGameplayType == "ClassicEndless")
            GameController._instance.ClassicEndlessGameplayStart();
        if(currentGameplayType == "TimeTrial")
            GameController._instance.TimeTrialGameplayStart();
        PlayerPrefs.SetString("DidPlayedTutorialScreenBefore", "Yes");
    }

    //This function will be called when user clicks on the stats menu button from the mainmenu panel
    //Depending upon whether the stats menu is active or not, we open or close it
	public void ToggleStatsUIPanel()
	{
		statsMenu.isStstsMenuScreenOn = !statsMenu.isStstsMenuScreenOn;
		if (statsMenu.isStstsMenuScreenOn)
		{
			mainMenuPanel.SetActive (false);
			mainMenu.isMainMenuScreenOn = false;
			statsPanel.SetActive (true);
			UpdateStatsData ();
		}
		else
		{
			mainMenuPanel.SetActive (true);
			mainMenu.isMainMenuScreenOn = true;
			statsPanel.SetActive (false);
		}
        SoundManager._instance.PlayUIClickClip();
    }

    //Depending upon what was happening in the gameplay, we update during gameover and the overall gameplay experience of the user.
	public void UpdateStatsData()
	{
		statsMenu.totalGamesText.text = PlayerPrefs.GetInt ("TotalGames").ToString ();
		statsMenu.totalBasketsText.text = PlayerPrefs.GetInt ("TotalBaskets").ToString ();
        statsMenu.totalCleanShotsText.text = PlayerPrefs.GetInt("TotalCleanShots").ToString();
        statsMenu.totalHighShotsText.text = PlayerPrefs.GetInt("TotalHighShots").ToString();
        statsMenu.totalOffTheBoardText.text = PlayerPrefs.GetInt("TotalOffTheBoardShots").ToString();
        statsMenu.totalCoinsText.text = PlayerPrefs.GetInt("TotalCoins").ToString();
	}

    //This function will be called when user clicks on the settings menu button from the mainmenu panel
    //Depending upon whether the settings menu is active or not, we open or close it
	public void ToggleSettingsMenuPanel()
	{
		settingsMenu.isSettingsMenuScreenOn = !settingsMenu.isSettingsMenuScreenOn;
		if (settingsMenu.isSettingsMenuScreenOn)
		{
			mainMenuPanel.SetActive (false);
			mainMenu.isMainMenuScreenOn = false;
			settingsPanel.SetActive (true);
		}
		else
		{
			mainMenuPanel.SetActive (true);
			mainMenu.isMainMenuScreenOn = true;
			settingsPanel.SetActive (false);
		}
        SoundManager._instance.PlayUIClickClip();
	}

	//This function is called when user clicks on the suond toggle button within the settings menu.
	//It changes the sprite indicating on and off, turns the sound effects on or off and
	//records the status on disk.
	public void ToggleSounds()
	{
		if (PlayerPrefs.GetString ("IsSoundsOn") == "false") 
		{
			PlayerPrefs.SetString ("IsSoundsOn", "true");
			SoundManager._instance.isSoundOn = true;
			settingsMenu.toggleSoundEffectsBtn.GetComponent<Image>().sprite = settingsMenu.soundsOnSprite;
		}
		else
		{
			PlayerPrefs.SetString ("IsSoundsOn", "false");
			SoundManager._instance.isSoundOn = false;
			settingsMenu.toggleSoundEffectsBtn.GetComponent<Image>().sprite = settingsMenu.soundsOffSprite;
		}
        SoundManager._instance.PlayUIClickClip();
    }

    //This function is called when user clicks on the music toggle button within the settings menu.
    //It changes the sprite indicating on and off, turns the music on or off and
    //records the status on disk.
    public void ToggleMusic()
	{
		if (PlayerPrefs.GetString ("IsMusicOn") == "false") 
		{
			PlayerPrefs.SetString ("IsMusicOn", "true");
			SoundManager._instance.isMusicOn = true;
			settingsMenu.toggleMusicBtn.GetComponent<Image>().sprite = settingsMenu.musicOnSprite;
		}
		else
		{
			PlayerPrefs.SetString ("IsMusicOn", "false");
			SoundManager._instance.isMusicOn = false;
			settingsMenu.toggleMusicBtn.GetComponent<Image>().sprite = settingsMenu.musicOffSprite;
		}
        SoundManager._instance.PlayUIClickClip();
    }

    //This function is called when user clicks on the vibration toggle button within the settings menu.
    //It changes the sprite indicating on and off, turns the vibration on or off and
    //records the status on disk.
    public void ToggleVibrations()
	{
		if (PlayerPrefs.GetString ("IsVibrationOn") == "false") 
		{
			PlayerPrefs.SetString ("IsVibrationOn", "true");
			SoundManager._instance.isVibrationOn = true;
			settingsMenu.toggleVibrationBtn.GetComponent<Image>().sprite = settingsMenu.vibrationOnSprite;
		}
		else
		{
			PlayerPrefs.SetString ("IsVibrationOn", "false");
			SoundManager._instance.isVibrationOn = false;
			settingsMenu.toggleVibrationBtn.GetComponent<Image>().sprite = settingsMenu.vibrationOffSprite;
		}
        SoundManager._instance.PlayUIClickClip();
    }

    //This function will be called when user clicks on the purchase ball menu button from the mainmenu panel
    //Depending upon whether the  purchase ball menu is active or not, we open or close it
    public void TogglePurchaseBallsMenuPanel()
	{
        purchaseBallsMenu.isPurchaseBallScreenOn = !purchaseBallsMenu.isPurchaseBallScreenOn;
        //define button http://answers.unity3d.com/questions/564571/togglebutton-issue.html
        purchaseBallsMenu.backBtn.onClick.RemoveAllListeners();
        purchaseBallsMenu.backBtn.onClick.AddListener(()=>{TogglePurchaseBallsMenuPanel();});
        if (purchaseBallsMenu.isPurchaseBallScreenOn)
		{
			mainMenuPanel.SetActive (false);
			mainMenu.isMainMenuScreenOn = false;
			purchaseBallsPanel.SetActive (true);
		}
		else
		{
			mainMenuPanel.SetActive (true);
			mainMenu.isMainMenuScreenOn = true;
			purchaseBallsPanel.SetActive (false);
		}
        SoundManager._instance.PlayUIClickClip();
    }

	//If the court is already unlocked on the purchase court menu
	//then we select it and update the status of the courts.
	public void SelectACourt(int index)
	{
        Debug.Log(index);
		if (PlayerPrefs.GetString ("IsCourtLocked" + index) == "UnLocked")
		{
			PlayerPrefs.SetInt ("SelectedCourt", index);
            //Update the status of the courts
            ScoreManager._instance.UnLockAllAvailableCourts();
		}
	}

	//This function will be called when user clicks on the purchase court menu button from the mainmenu panel
	//Depending upon whether the  purchase court menu is active or not, we open or close it
    public void TogglePurchaseCourtssMenuPanel()
    {
        purchaseCourtsMenu.isPurchaseCourtsScreenOn = !purchaseCourtsMenu.isPurchaseCourtsScreenOn;
        if (purchaseCourtsMenu.isPurchaseCourtsScreenOn)
		{
			mainMenuPanel.SetActive (false);
			mainMenu.isMainMenuScreenOn = false;
			purchaseCourtsPanel.SetActive (true);
		}
		else
		{
			mainMenuPanel.SetActive (true);
			mainMenu.isMainMenuScreenOn = true;
			purchaseCourtsPanel.SetActive (false);
		}
        SoundManager._instance.PlayUIClickClip();
    }

	//This function will be called when user clicks on the toggle gameplay button
	//depending upon whether the sprite intially is classic or is timetrial gameplay,
	//we can change the properties of the playbtn accordingly.
	public void TogglePlayGameButtonProperties()
	{
		mainMenu.playBtn.onClick.RemoveAllListeners ();
		SoundManager._instance.PlayUIClickClip ();
		if (mainMenu.toggleGameplayBtn.GetComponent<Image> ().sprite == mainMenu.classicEndlessGameSprite) 
		{
			//User has chosen time trial mode
			mainMenu.toggleGameplayBtn.GetComponent<Image> ().sprite = mainMenu.timeTrialGameSprite;
            mainMenu.playBtn.onClick.AddListener(()=>{StartTimeTrialGameplay();});
            PlayerPrefs.SetString("GameplayChosen", "TIME");
            mainMenu.bestScoreText.text = PlayerPrefs.GetInt("BestScoreTimeTrial").ToString();
		} 
		else 
		{
            //Default mode is classic endess
			mainMenu.toggleGameplayBtn.GetComponent<Image> ().sprite = mainMenu.classicEndlessGameSprite;
            mainMenu.playBtn.onClick.AddListener(()=>{StartClassicEndlessGameplay();});
            PlayerPrefs.SetString("GameplayChosen", "CLASSIC");
            mainMenu.bestScoreText.text = PlayerPrefs.GetInt("BestScoreClassicEndless").ToString();
		}
	}

    public void StartClassicEndlessGameplay()
    {
        Debug.Log("<color=red>Start CLASSIC ENDLESS Gameplay</color>");
        SoundManager._instance.PlayWhistleClip();
        currentGameplayType = "ClassicEndless";
        mainMenu.isMainMenuScreenOn = false;
        mainMenuPanel.SetActive(false);
        if (PlayerPrefs.GetString("DidPlayedTutorialScreenBefore") == "Yes")
        {
            gameplayPanel.SetActive(true);
            GameController._instance.ClassicEndlessGameplayStart();
        }
        else
        {
            tutorialPanel.SetActive(true);
        }
        commonGameplayMenu.isCommonGameplayScreenOn = true;
        commonGameplayMenu.jumpBtn.gameObject.SetActive(true);
        //Turn off the Time Trial Gameplay's UI and turn on the Classic Gameplay's UI
        timeTrialGameMenu.timeTrialGameplayUI.SetActive(false);
        classicGameMenu.classicGameplayUI.SetActive(true);
        classicGameMenu.timerSlider.value = 1;
    }

    public void StartTimeTrialGameplay()
    {
        Debug.Log("<color=red>Start TIME TRIAL Gameplay</color>");
        SoundManager._instance.PlayWhistleClip();
        currentGameplayType = "TimeTrial";
        mainMenu.isMainMenuScreenOn = false;
        mainMenuPanel.SetActive(false);
        if (PlayerPrefs.GetString("DidPlayedTutorialScreenBefore") == "Yes")
        {
            gameplayPanel.SetActive(true);
            GameController._instance.TimeTrialGameplayStart();
        }
        else
        {
            tutorialPanel.SetActive(true);
        }
        commonGameplayMenu.isCommonGameplayScreenOn = true;
        commonGameplayMenu.jumpBtn.gameObject.SetActive(true);

        //Turn off the Classic Gameplay's UI and Turn on the Time Trial Gameplay's UI

        classicGameMenu.classicGameplayUI.SetActive(false);
        timeTrialGameMenu.timeTrialGameplayUI.SetActive(true);
        timeTrialGameMenu.timerText.text = "60";
        timeTrialGameMenu.timeRemainingForTimeTrialGame = 60;
    }

	//This function is called when user clicks on the switch side button
	public void ChangeDirectionOfBallMovement()
	{
		GameController._instance.isBallGoingLeft = !GameController._instance.isBallGoingLeft;
	}

	public void InstantiateIncrementedScoreText()
	{
		GameObject go = Instantiate (commonGameplayMenu.incrementedScoreInstantiatedGameobject);
		go.transform.parent = commonGameplayMenu.incrementedScoreInstantiatedGameobjectParent.transform;
		//depending upon the direction of ball,we change the side of the incremented scoretext
		if (GameController._instance.isBallGoingLeft) 
		{
			go.transform.localPosition = new Vector3 (1, GameController._instance.basketRight.transform.localPosition.y - 0.5f, 0f);
		} 
		else 
		{
			go.transform.localPosition = new Vector3 (-1, GameController._instance.basketLeft.transform.localPosition.y - 0.5f, 0f);
		}
	}

	//This fucntion is called when user timer is depleted or ball has missed the basket and it falls off the 
	//gameview and there by the game over is called.
	public void PreparingForGameOver()
	{
		StartCoroutine (GraduallyChangingTimeScale());
        //We display a vigentte effect which makes the game goes old
        commonGameplayMenu.vintageImage.gameObject.SetActive(true);
        SoundManager._instance.PlayGameOverClip();
        // we desappear the jump button 
        commonGameplayMenu.jumpBtn.gameObject.SetActive(false);
        GameController._instance.isGameOver = true;
        Invoke("OpenGameoverMenuAfterGameOver", 1f);
        if(PlayerPrefs.GetString("IsVibrationOn") == "true")
            Handheld.Vibrate();
    }
   
    /// <summary>
    /// Calling this function gradually slows the game down into slow motion until the time scale drops below 0.5
    /// </summary>
    IEnumerator GraduallyChangingTimeScale()
	{
		yield return new WaitForSeconds (0.01f);
		if (Time.timeScale >= 0.5f) 
		{
			Time.timeScale -= 0.02f;
			StartCoroutine (GraduallyChangingTimeScale ());
		}
	}

	// Check if there is a basket when game was over.
    // This happens when the ball has already gone fell down, user has misses the basket but there is a basket ahead of the ball.
    // In that case we cancel the game over and resume the timer.
	public void CheckIfBasketWhenTimeAlreadyRanOut()
	{
		if (GameController._instance.isGameOver) 
		{
			StopCoroutine (GraduallyChangingTimeScale ());
			commonGameplayMenu.vintageImage.gameObject.SetActive (false);
			_instance.AssignAReasonForScore ("BUZZER BEATER");
			commonGameplayMenu.jumpBtn.gameObject.SetActive (true);
            GameController._instance.isGameOver = false;
            Time.timeScale = 1;
            CancelInvoke("OpenGameoverMenuAfterGameOver");
            StopAllCoroutines();
            if(currentGameplayType == "ClassicEndless")
                StartCoroutine(UpdateTimerForGameplayAccordingToGameplayType(timeStepForClassicGameplayUpdateOfUiSlider));
            else
                StartCoroutine(UpdateTimerForGameplayAccordingToGameplayType(timeStepForTimetrialUpdateTimer));
		}
	}

    //We display the gameover menu after a short timestep from the gameover has occured
    private void OpenGameoverMenuAfterGameOver()
    {
        Time.timeScale = 1;
        GameController._instance.basketBall.SetActive(false);
        gameplayPanel.SetActive(false);
        commonGameplayMenu.isCommonGameplayScreenOn = false;
        commonGameplayMenu.vintageImage.gameObject.SetActive(false);
        PlayerBallProperties._instance.didCalledGameOverOfUIManager = false;
        GameOverHelperScript._instance.UpdateCoinsOnGameOverUIForBallPurchase(ScoreManager._instance.coins);
        SoundManager._instance.fireBallAudioSource.volume = 0;
        PlayerBallProperties._instance.particleEffectBefore5XMultiplierWithBall.SetActive(true);
        PlayerBallProperties._instance.particleEffectAfter5XMultiplierWithBall.SetActive(false);
        //If the score was greater than the highscore then we break the celabratory particle on only once
        if (GameController._instance.checkForInstantiateParticleOnlyOnceInGameolay && ScoreManager._instance.didBreakTheHighScoreThisTime)
        {
            //Break the high score for the user just one time per gameplay
            ScoreManager._instance.didBreakTheHighScoreThisTime = false;
            GameController._instance.checkForInstantiateParticleOnlyOnceInGameolay = false;
            GameController._instance.InstantiateParticleOnHighScoreBreak();
        }
        //On the start of the gameover we Turn on the game gameoverpanel
        gameOverPanel.SetActive(true);
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        gameOverMenu.isGameOverScreenOpen = true;
        GameController._instance.isGameOver = false;
    }

	//Whenever there this function is called, we update the current score text of the UI, just pull the score from the ScoreManage of the game.
	//Also after every basket we update all the text sizes of the score texts with tweening effect
	public void UpdatingCurrentScoreOnUI()
	{
        commonGameplayMenu.currentScoreUIText.text = ScoreManager._instance.score.ToString ();
		StartTweenZomingMainScore ();
		StartTweenPositionOfExtraScoresUI ();
		if (ScoreManager._instance.multiplier > 1) 
		{
			commonGameplayMenu.multiplierUIText.text = ScoreManager._instance.multiplier.ToString () + "X COMBO";
		}
		else 
		{
            commonGameplayMenu.multiplierUIText.text = string.Empty;
		}
	}

    // This function assign a text to the reason text. Example: After a break trhough the basket, we display Solid or Crispy on the the screen
	public void AssignAReasonForScore(string reason)
	{
        commonGameplayMenu.reasonForScoreUIText.text = reason;
		CancelInvoke ("RefreshReasonTextAfter1Sec");
        Invoke("RefreshReasonTextAfter1Sec", 1.5f);
	}

    // After a some time we refresh the extra and multiplier text on the screen.
	void RefreshReasonTextAfter1Sec()
	{
        commonGameplayMenu.reasonForScoreUIText.text = string.Empty;
        commonGameplayMenu.multiplierUIText.text = string.Empty;
    }

	//For current score ui text, toggle the scale between 2 and 1
	void StartTweenZomingMainScore()
	{
		if (isZommingIn)
		{
			isZommingIn = false;
			iTween.ValueTo(gameObject, iTween.Hash("from", 100, "to", 200, "time", 0.1f, "onupdatetarget", gameObject, "onupdate", "UpdateMainScoreTweenZoom" , "oncomplete", "StartTweenZomingMainScore" , "easetype", iTween.EaseType.easeInOutSine));
		} 
		else 
		{
			isZommingIn = true;
			iTween.ValueTo(gameObject, iTween.Hash("from", 200, "to", 100, "time", 0.2f, "onupdatetarget", gameObject, "onupdate", "UpdateMainScoreTweenZoom" , "easetype", iTween.EaseType.easeInOutSine));
		}
	}

	//For Extra text and multiplier text, we tween its position to misdle of the screen and then after some time we move it off the screen.
	void StartTweenPositionOfExtraScoresUI()
	{
		if (isComingInScreen)
		{
			isComingInScreen = false;
			iTween.ValueTo(gameObject, iTween.Hash("from", -1200, "to", 0, "time", 0.2f, "onupdatetarget", gameObject, "onupdate", "UpdateExtraTextsTweenPositions" , "oncomplete", "SendTheExtraScoreUIOffTheScreen" , "easetype", iTween.EaseType.easeInOutSine));
		} 
		else 
		{
			isComingInScreen = true;
			iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1200, "time", 0.2f, "onupdatetarget", gameObject, "onupdate", "UpdateExtraTextsTweenPositions" , "easetype", iTween.EaseType.easeInOutSine));
		}
	}
		
	void UpdateMainScoreTweenZoom(int newValue)
	{
        commonGameplayMenu.currentScoreUIText.transform.localScale = new Vector3 (newValue / 100f, newValue / 100f, 1);
	}

	void UpdateExtraTextsTweenPositions(int newValue)
	{
        commonGameplayMenu.reasonForScoreUIText.transform.localPosition = new Vector3 (newValue, commonGameplayMenu.reasonForScoreUIText.transform.localPosition.y, 0f);
        commonGameplayMenu.multiplierUIText.transform.localPosition = new Vector3 (newValue, commonGameplayMenu.multiplierUIText.transform.localPosition.y, 0f);
	}

	void SendTheExtraScoreUIOffTheScreen()
	{
		Invoke ("StartTweenPositionOfExtraScoresUI", 1f);
	}

	//If the game is classic endless mode then we decrement the slider by the timestep instead the game is timetrial we decrement timer time with the  timestep
	public IEnumerator UpdateTimerForGameplayAccordingToGameplayType(float timeStep)
	{
		yield return new WaitForSeconds (timeStep);
		StopAllCoroutines ();
		if (currentGameplayType == "ClassicEndless") 
		{
			if (ScoreManager._instance.score < 80) 
			{
				classicGameMenu.timerSlider.value -= timeStep;
			} 
			else 
			{
				classicGameMenu.timerSlider.value -= timeStep + 0.0015f;
			}
			if (classicGameMenu.timerSlider.value == 0) 
			{
				PreparingForGameOver ();
			}
		} 
		if (currentGameplayType == "TimeTrial") 
		{
			timeTrialGameMenu.timeRemainingForTimeTrialGame -= (int)timeStep;
			timeTrialGameMenu.timerText.text = timeTrialGameMenu.timeRemainingForTimeTrialGame.ToString ();
			if (timeTrialGameMenu.timeRemainingForTimeTrialGame <= 0) 
			{
				PreparingForGameOver ();
			}
		}
		if (!GameController._instance.isGameOver)
		{
			StartCoroutine (UpdateTimerForGameplayAccordingToGameplayType (timeStep));
		}
	}

	//Whenever the ball has passed the basket, this function is called. We refill the timer slider.
	public void ResetTimerSliderAfterEverySuccessfulScore()
	{
		classicGameMenu.timerSlider.value = 1;
    }

    /// <summary>
    /// This function Toggles the pause menu.
    /// </summary>
    public void TogglePauseMenu()
    {
        pauseMenu.isPauseMenuOpen = !pauseMenu.isPauseMenuOpen;
        if (pauseMenu.isPauseMenuOpen)
		{
            gameplayPanel.SetActive(false);
			commonGameplayMenu.isCommonGameplayScreenOn = false;
			pauseMenuPanel.SetActive (true);

            Time.timeScale = 0;
        }
		else
		{
			gameplayPanel.SetActive(true);
			commonGameplayMenu.isCommonGameplayScreenOn = true;
			pauseMenuPanel.SetActive (false);
			Time.timeScale = 1;
        }
        SoundManager._instance.PlayUIClickClip();
    }

	//This function is called when user clicks on the go home button from the puase menu, we turn on the mainmenu panel.
	public void GoHomeToMainMenu()
	{
		ResetGame ();
		GameController._instance.basketBall.SetActive (false);
		pauseMenuPanel.SetActive (false);
		pauseMenu.isPauseMenuOpen = false;
		gameOverPanel.SetActive (false);
		gameOverMenu.isGameOverScreenOpen = false;
		mainMenuPanel.SetActive (true);
		mainMenu.isMainMenuScreenOn = true;
        //define button http://answers.unity3d.com/questions/564571/togglebutton-issue.html
        purchaseBallsMenu.backBtn.onClick.RemoveAllListeners();
        purchaseBallsMenu.backBtn.onClick.AddListener(()=>{TogglePurchaseBallsMenuPanel();});

        GameController._instance.checkForInstantiateParticleOnlyOnceInGameolay = false;
        ScoreManager._instance.didBreakTheHighScoreThisTime = false;
		PlayerBallProperties._instance.particleEffectBefore5XMultiplierWithBall.SetActive(true);
		PlayerBallProperties._instance.particleEffectAfter5XMultiplierWithBall.SetActive(false);
		Time.timeScale = 1;
		if (mainMenu.toggleGameplayBtn.GetComponent<Image>().sprite == mainMenu.timeTrialGameSprite)
		{
			mainMenu.bestScoreText.text = PlayerPrefs.GetInt("BestScoreTimeTrial").ToString();
		}
		else
		{
			mainMenu.bestScoreText.text = PlayerPrefs.GetInt("BestScoreClassicEndless").ToString();
		}
		SoundManager._instance.PlayUIClickClip();
    }

	//This function is called when user clicks on the purchase ball menu button from the game over menu, in order to purchase a ball after gameover.
	public void TogglePurchaseBallMenuFromGameOver()
	{
        purchaseBallsMenu.isPurchaseBallScreenOn = !purchaseBallsMenu.isPurchaseBallScreenOn;
        //define button http://answers.unity3d.com/questions/564571/togglebutton-issue.html
        purchaseBallsMenu.backBtn.onClick.RemoveAllListeners();
        purchaseBallsMenu.backBtn.onClick.AddListener(()=>{TogglePurchaseBallMenuFromGameOver();});
        if (purchaseBallsMenu.isPurchaseBallScreenOn)
		{
            //In order to buy balls we need to check what is the coin status of the player whether he has enough money to buy a ball, so we update the coins
            ScoreManager._instance.UpdateCoins();
			purchaseBallsPanel.SetActive (true);
		}
		else
		{
			purchaseBallsPanel.SetActive (false);
		}
		SoundManager._instance.PlayUIClickClip();
	}
}
