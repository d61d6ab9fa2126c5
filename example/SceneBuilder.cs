/*
 * Builds the game's scene as Unity would load it: the managers, each menu's widgets under its
 * panel, the ball, baskets, courts, a background car and the Taptostart panels, with blank
 * placeholder sprites and clips named after their fields. Wires the buttons as the scene does,
 * clicks a button on screen by its name and prints what is on screen.
 */
using System;
using System.Globalization;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Build only creates objects and registers them with FrameLoop. Awake and Start run on the next
/// FrameLoop.Frame, so the managers' _instance fields still point at the previous scene until then.
/// Program and the tests both call Frame right after Build.
/// </summary>
public static class SceneBuilder
{
    // A new scene, as at each start of the game; the PlayerPrefs stay as they are.
    public static void Build()
    {
        // Clearing FrameLoop's object list first keeps a second Build from leaving the old scene's
        // objects where GameObject.Find, Print and the frame loop would still reach them.
        FrameLoop.Reset();
        GameObject managers = new GameObject("managers");
        UIManager ui = managers.AddComponent<UIManager>();
        // SoundManager's AudioSource fields become child objects of managers. Its clip fields
        // become blank AudioClips, whose names are what AudioSource.Play prints.
        Fill(managers.AddComponent<SoundManager>(), managers);
        GameController game = managers.AddComponent<GameController>();
        managers.AddComponent<ScoreManager>();
        // With no coins saved, a price of 100 gives "100" coins still needed on the game-over
        // screen; 150 coins give "0".
        managers.AddComponent<GameOverHelperScript>().nextBallPrice = 100;
        // These are the time steps that GameController hands to UIManager's timer coroutine for
        // the classic and time-trial modes.
        ui.timeStepForClassicGameplayUpdateOfUiSlider = 0.001f;
        ui.timeStepForTimetrialUpdateTimer = 1;

        // The canvas must be filled first: it turns UIManager's panel fields into named children
        // of the canvas. The menus below use those panels as parents and would otherwise get null
        // and become root objects.
        Fill(ui, new GameObject("canvas"));
        Fill(ui.mainMenu = new MainMenu(), ui.mainMenuPanel);
        Fill(ui.tutorialMenu = new TutorialMenu(), ui.tutorialPanel);
        Fill(ui.statsMenu = new StatsMenu(), ui.statsPanel);
        Fill(ui.settingsMenu = new SettingsMenu(), ui.settingsPanel);
        Fill(ui.purchaseBallsMenu = new PurchaseBallsMenu(), ui.purchaseBallsPanel);
        Fill(ui.purchaseCourtsMenu = new PurchaseCourtsMenu(), ui.purchaseCourtsPanel);
        Fill(ui.commonGameplayMenu = new CommonGameplayMenu(), ui.gameplayPanel);
        // The common, classic and time-trial menus all put their widgets under the one gameplay
        // panel.
        Fill(ui.classicGameMenu = new ClassicGameMenu(), ui.gameplayPanel);
        Fill(ui.timeTrialGameMenu = new TimeTrialGameMenu(), ui.gameplayPanel);
        Fill(ui.gameOverMenu = new GameOverMenu(), ui.gameOverPanel);
        ui.pauseMenu = new PauseMenu();
        // Fill made the slider and the timer text siblings of the mode containers. Moving each
        // under its own mode's container hides it with that mode, because Find and Print skip
        // anything whose ancestors are inactive.
        ui.classicGameMenu.timerSlider.transform.parent = ui.classicGameMenu.classicGameplayUI.transform;
        ui.timeTrialGameMenu.timerText.transform.parent = ui.timeTrialGameMenu.timeTrialGameplayUI.transform;
        ui.commonGameplayMenu.incrementedScoreInstantiatedGameobject.SetActive(false);
        ui.commonGameplayMenu.vintageImage.gameObject.SetActive(false);
        ui.purchaseBallsPanel.SetActive(false);
        ui.purchaseCourtsPanel.SetActive(false);

        // Buttons held in menu fields already exist from Fill, so they are wired here. Buttons no
        // field holds are made by AddButton and can be reached only by name.
        ui.mainMenu.toggleGameplayBtn.onClick.AddListener(ui.TogglePlayGameButtonProperties);
        AddButton("statsBtn", ui.mainMenuPanel, ui.ToggleStatsUIPanel);
        AddButton("settingsBtn", ui.mainMenuPanel, ui.ToggleSettingsMenuPanel);
        AddButton("purchaseBallsBtn", ui.mainMenuPanel, ui.TogglePurchaseBallsMenuPanel);
        AddButton("purchaseCourtsBtn", ui.mainMenuPanel, ui.TogglePurchaseCourtssMenuPanel);
        // The tests expect resetDataBtn to clear the PlayerPrefs and storeBtn to open the store's
        // address.
        AddButton("resetDataBtn", ui.mainMenuPanel, ui.GoToTizenStore);
        AddButton("storeBtn", ui.mainMenuPanel, ui.GoToTizenStore2);
        AddButton("statsBackBtn", ui.statsPanel, ui.ToggleStatsUIPanel);
        AddButton("settingsBackBtn", ui.settingsPanel, ui.ToggleSettingsMenuPanel);
        ui.settingsMenu.toggleSoundEffectsBtn.onClick.AddListener(ui.ToggleSounds);
        ui.settingsMenu.toggleMusicBtn.onClick.AddListener(ui.ToggleMusic);
        ui.settingsMenu.toggleVibrationBtn.onClick.AddListener(ui.ToggleVibrations);
        ui.purchaseCourtsMenu.backBtn.onClick.AddListener(ui.TogglePurchaseCourtssMenuPanel);
        ui.tutorialMenu.playBtn.onClick.AddListener(ui.CloseTutorialPanel);
        AddButton("pauseBtn", ui.gameplayPanel, ui.TogglePauseMenu);
        AddButton("switchSideBtn", ui.gameplayPanel, ui.ChangeDirectionOfBallMovement);
        AddButton("resumeBtn", ui.pauseMenuPanel, ui.TogglePauseMenu);
        // restartBtn and homeBtn each exist twice. A click by name reaches the right one only
        // while just one of the pause and game-over panels is active, since Find returns the first
        // active match in creation order.
        AddButton("restartBtn", ui.pauseMenuPanel, ui.RestartGameFromGameplay);
        AddButton("homeBtn", ui.pauseMenuPanel, ui.GoHomeToMainMenu);
        AddButton("restartBtn", ui.gameOverPanel, ui.RestartGame);
        AddButton("homeBtn", ui.gameOverPanel, ui.GoHomeToMainMenu);
        ui.gameOverMenu.unlockANewBallBtn.onClick.AddListener(ui.TogglePurchaseBallMenuFromGameOver);

        // The world: the ball with its effects, the baskets at the out-of-view markers, the courts.
        Fill(game, null);
        game.particleOnHighScoreBreak.SetActive(false);
        game.basketBall.AddComponent<Rigidbody>();
        // The tests expect a restart to put the ball back at this spot.
        game.basketBall.transform.localPosition = new Vector3(0, -2.5f, 0);
        PlayerBallProperties ball = game.basketBall.AddComponent<PlayerBallProperties>();
        // Parenting the ball's effects to the ball hides them whenever the ball is hidden.
        Fill(ball, game.basketBall);
        ball.fireOverlay.SetActive(false);
        ball.particleEffectAfter5XMultiplierWithBall.SetActive(false);
        // Each chained assignment puts a basket and its out-of-view marker at the same point, x =
        // -4 on the left and 4 on the right.
        game.extremeLeftOut.transform.localPosition = game.basketLeft.transform.localPosition = new Vector3(-4, 1, 0);
        game.extremeRightOut.transform.localPosition = game.basketRight.transform.localPosition = new Vector3(4, 1, 0);
        for (int i = 0; i < 3; i++)
        {
            // The lambda must capture a copy. A for loop's variable is shared by every pass and
            // ends at 3, so without the copy all three buttons would call SelectACourt(3).
            int index = i;
            // The courts are root objects. ScoreManager.Start then leaves only the court at index
            // SelectedCourt active.
            ui.purchaseCourtsMenu.allBGAvailable.Add(new GameObject("court" + i));
            AddButton("court" + i + "Btn", ui.purchaseCourtsPanel, () => ui.SelectACourt(index));
        }

        GameObject car = new GameObject("car");
        car.transform.localPosition = new Vector3(0, -4, 0);
        // The test expects 0.05 of movement per physics step, not per frame.
        car.AddComponent<TweenMovingCars>().speedOfCar = 0.05f;

        GameObject panels = new GameObject("taptostart");
        Taptostart tap = panels.AddComponent<Taptostart>();
        Fill(tap, panels);
        AddButton("Btnclick", panels, tap.Btnclick);
        AddButton("Btnclick1", panels, tap.Btnclick1);
        AddButton("Btnclick2", panels, tap.Btnclick2);
        AddButton("Btnclick4", panels, tap.Btnclick4);
        // Each back button sits inside the panel it closes, so it can only be clicked while that
        // panel is open.
        AddButton("BackBtnclick", tap.Testpanel, tap.BackBtnclick);
        AddButton("BackBtnclick1", tap.GameplayPanel, tap.BackBtnclick1);
        AddButton("BackBtnclick2", tap.Mainpanel, tap.BackBtnclick2);
        AddButton("BackBtnclick4", tap.MainMenuPanel, tap.BackBtnclick4);
        foreach (GameObject panel in new[] { tap.Testpanel, tap.GameplayPanel, tap.Mainpanel, tap.MainMenuPanel })
            panel.SetActive(false);
    }

    // Clicks the button of that name on screen, then runs a frame; false when there is none.
    public static bool Click(string name)
    {
        // Find sees only objects active in the hierarchy and returns the first one created, so a
        // hidden button counts as absent.
        Button button = GameObject.Find(name)?.GetComponent<Button>();
        if (button == null)
            return false;
        button.onClick.Invoke();
        // The frame after the click runs Awake and Start of any new behaviours, Update, and due
        // coroutines and invokes. Their effects show before the caller prints or asserts.
        FrameLoop.Frame();
        return true;
    }

    public static void Print()
    {
        Console.WriteLine("-- screen --");
        // Roots come in creation order: managers first, the canvas, then the world objects.
        foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects())
            Print(root, "");
    }

    static void Print(GameObject shown, string indent)
    {
        // An inactive object returns before its children are visited, so a hidden panel hides its
        // whole subtree.
        if (!shown.activeSelf)
            return;
        Text text = shown.GetComponent<Text>();
        Image image = shown.GetComponent<Image>();
        Slider slider = shown.GetComponent<Slider>();
        AudioSource source = shown.GetComponent<AudioSource>();
        string details = (shown.GetComponent<Button>() != null ? " (button)" : "")
            + (text != null ? " \"" + text.text + "\"" : "")
            + (image?.sprite != null ? " [" + image.sprite.name + "]" : "")
            + (slider != null ? " slider " + slider.value.ToString("0.000", CultureInfo.InvariantCulture) : "")
            + (source != null ? " volume " + source.volume.ToString(CultureInfo.InvariantCulture) : "");
        // A position is printed only for objects with nothing else to show that are away from the
        // origin. The car, for example, prints as "car at (0.00, -4.00, 0.00)".
        if (details == "" && shown.transform.localPosition != new Vector3(0, 0, 0))
            details = " at " + shown.transform.localPosition;
        Console.WriteLine(indent + shown.name + details);
        foreach (Transform child in shown.transform)
            Print(child.gameObject, indent + "  ");
    }

    // Sets each empty object, widget, sprite and clip field to a new one named after the field.
    static void Fill(object owner, GameObject parent)
    {
        // Only public instance fields are visited. Lists, numbers, strings and bools are skipped
        // by the type test below.
        foreach (FieldInfo field in owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            Type type = field.FieldType;
            // Fields that already hold an object keep it. IsSubclassOf excludes UnityEngine.Object
            // itself, so a field of exactly that type is not filled.
            if (field.GetValue(owner) != null || !type.IsSubclassOf(typeof(UnityEngine.Object)))
                continue;
            UnityEngine.Object value;
            // Sprites and clips are not components, so they get no GameObject of their own.
            if (type == typeof(Sprite) || type == typeof(AudioClip))
                value = (UnityEngine.Object)Activator.CreateInstance(type);
            else
            {
                GameObject made = new GameObject(field.Name);
                made.transform.parent = parent?.transform;
                // A GameObject field takes the new object itself. A component field takes a
                // component added to a new object named after the field.
                value = type == typeof(GameObject) ? made : made.AddComponent(type);
                // The Image lets a button show a sprite. SpriteOf in the tests and Print's
                // "[name]" both read it, and a button from AddButton has none.
                if (type == typeof(Button))
                    made.AddComponent<Image>();
            }
            value.name = field.Name;
            field.SetValue(owner, value);
        }
    }

    /// <summary>
    /// The button lives only in the scene, found by its name. Several buttons may share a name, and
    /// the first active one wins.
    /// </summary>
    static void AddButton(string name, GameObject parent, Action onClick)
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent.transform;
        made.AddComponent<Button>().onClick.AddListener(onClick);
    }
}
