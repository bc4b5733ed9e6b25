/*
 * Checks the logo scene (0) and the menu scene (1): the logo's movie, landscape orientation and
 * menu load, the analytics session, the sound and music settings kept in PlayerPrefs, the panels,
 * quitting and playing, the orientation rules, the free-coins buttons, canvas scaling and a
 * mirrored label. Buttons are pressed by invoking their onClick directly, and the checks read
 * PlayerPrefs, sprites, active flags or the engine log.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Stage
{
    [Fact]
    public void LogoPlaysTheMovieInLandscapeThenLoadsTheMenu()
    {
        EngineHost.LoadScene(0);
        Assert.True(RunUntil(() => Logged("scene loaded: 1")));

        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        // The movie must be logged before the menu scene loads.
        Assert.True(EngineHost.Log.IndexOf("movie played: Release.mp4 (CancelOnInput)") < EngineHost.Log.IndexOf("scene loaded: 1"));
    }

    [Fact]
    public void AnalyticsSessionSpansSceneLoadsUntilQuit()
    {
        EngineHost.LoadScene(0);
        RunUntil(() => Logged("scene loaded: 1"));
        Assert.True(Logged("analytics session started"));

        // Quitting is expected to stop the session that began with the logo scene and survived the
        // menu load.
        Application.Quit();

        Assert.True(Logged("analytics session stopped"));
    }

    [Fact]
    public void LoadMenuAnimationEventLoadsTheMenu()
    {
        EngineHost.LoadScene(0);
        // SendMessage calls loadMenuGame on the logo animation by name, as an animation event
        // would; this path loads the menu without playing the movie.
        Scenes.LogoAnimation.SendMessage("loadMenuGame");
        Run(0f);

        Assert.True(Logged("scene loaded: 1"));
        Assert.False(Logged("movie played: Release.mp4 (CancelOnInput)"));
    }

    [Fact]
    public void MenuSettingsAreStoredShownAndTakenByTheGame()
    {
        EngineHost.LoadScene(1);
        Run(0f);
        // On a first menu load both settings are expected to default to 1.
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.True(Logged("language: en"));

        Scenes.Buttons["Settings"].onClick.Invoke();
        Scenes.Buttons["Sound"].onClick.Invoke();
        // Settings opens its panel, then Sound and Music each flip their setting once; Run(0.1f)
        // is six frames.
        Scenes.Buttons["Music"].onClick.Invoke();
        Run(0.1f);
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.Equal(0, PlayerPrefs.GetInt("music"));
        Assert.Same(Scenes.Menu.sound_off, GameObject.FindWithTag("Sound").GetComponent<Image>().sprite);
        Assert.Same(Scenes.Menu.mussic_off, GameObject.FindWithTag("Musics").GetComponent<Image>().sprite);

        Scenes.Buttons["Sound"].onClick.Invoke();
        Run(0.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Same(Scenes.Menu.sound_on, GameObject.FindWithTag("Sound").GetComponent<Image>().sprite);

        // Play hands the stored settings to the game's manager, which is expected to stop the
        // camera's music since music is off.
        Scenes.Buttons["Play"].onClick.Invoke();
        Run(0.1f);
        Assert.Equal(1, Manager.sound);
        Assert.Equal(0, Manager.music);
        Assert.True(Logged("stop music on Main Camera"));

        // Reloading the menu must show music still off, read back from PlayerPrefs.
        EngineHost.LoadScene(1);
        Run(0f);
        Scenes.Buttons["Settings"].onClick.Invoke();
        Run(0f);
        Assert.Same(Scenes.Menu.mussic_off, GameObject.FindWithTag("Musics").GetComponent<Image>().sprite);
    }

    [Fact]
    public void MenuPanelsToggleAndSettingsWinOverAuthors()
    {
        EngineHost.LoadScene(1);
        Scenes.Buttons["Authors"].onClick.Invoke();
        Run(0f);
        Assert.True(Scenes.Menu.AutorsPanel.activeSelf);
        Assert.False(Scenes.Menu.SettingsPanel.activeSelf);

        Scenes.Buttons["Settings"].onClick.Invoke();
        Run(0f);
        Assert.False(Scenes.Menu.AutorsPanel.activeSelf);
        Assert.True(Scenes.Menu.SettingsPanel.activeSelf);

        // Pressing Settings while its panel is open, then Authors before any frame runs, is
        // expected to leave both panels closed.
        Scenes.Buttons["Settings"].onClick.Invoke();
        Scenes.Buttons["Authors"].onClick.Invoke();
        Run(0f);
        Assert.False(Scenes.Menu.AutorsPanel.activeSelf);
        Assert.False(Scenes.Menu.SettingsPanel.activeSelf);

        // Resume hides the exit panel at once, without a frame.
        Scenes.Buttons["Resume"].onClick.Invoke();
        Assert.False(Scenes.Menu.ExitGamePanel.activeSelf);
    }

    [Fact]
    public void StartGameLoadsTheGameAndExitOrEscapeQuits()
    {
        EngineHost.LoadScene(0);
        RunUntil(() => Logged("scene loaded: 1"));
        Scenes.Buttons["Exit"].onClick.Invoke();
        Assert.True(Logged("application quit"));
        Assert.True(Logged("analytics session stopped"));

        EngineHost.Log.Clear();
        // The log is cleared first, so Escape must write a new quit line; Key runs one frame.
        Key(KeyCode.Escape);
        Assert.True(Logged("application quit"));

        Scenes.Buttons["Play"].onClick.Invoke();
        Run(0f);
        // Play loads scene 2, which must contain an object tagged Player.
        Assert.True(Logged("scene loaded: 2"));
        Assert.NotNull(GameObject.FindWithTag("Player"));
    }

    [Fact]
    public void MenuOrientationFollowsLandscapeReadingsOnly()
    {
        EngineHost.LoadScene(1);
        Input.deviceOrientation = DeviceOrientation.LandscapeRight;
        Run(0f);
        Assert.Equal(ScreenOrientation.LandscapeRight, Screen.orientation);

        // A portrait reading is ignored, so the screen stays in landscape right.
        Input.deviceOrientation = DeviceOrientation.Portrait;
        Run(0f);
        Assert.Equal(ScreenOrientation.LandscapeRight, Screen.orientation);

        Input.deviceOrientation = DeviceOrientation.LandscapeLeft;
        Run(0f);
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
    }

    [Fact]
    public void FreeCoinsButtonHidesItsButtonsThenToggles()
    {
        EngineHost.LoadScene(1);
        Run(0f);
        // The ad buttons start hidden.
        Assert.False(Scenes.Buttons["VideoAd"].gameObject.activeSelf);
        Assert.False(Scenes.Buttons["OfferWall"].gameObject.activeSelf);

        Scenes.Buttons["FreeCoins"].onClick.Invoke();
        Assert.True(Scenes.Buttons["VideoAd"].gameObject.activeSelf);
        Assert.True(Scenes.Buttons["OfferWall"].gameObject.activeSelf);

        Scenes.Buttons["FreeCoins"].onClick.Invoke();
        Assert.False(Scenes.Buttons["VideoAd"].gameObject.activeSelf);

        // The third press shows the buttons again; disabling and re-enabling FreeCoins is then
        // expected to hide them.
        Scenes.Buttons["FreeCoins"].onClick.Invoke();
        Scenes.Buttons["FreeCoins"].gameObject.SetActive(false);
        Run(0f);
        Scenes.Buttons["FreeCoins"].gameObject.SetActive(true);
        Run(0f);
        Assert.False(Scenes.Buttons["VideoAd"].gameObject.activeSelf);
    }

    [Fact]
    public void CanvasStretchesToTheCameraAspect()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        EngineHost.LoadScene(1);
        Run(0f);
        RectTransform canvas = (RectTransform)GameObject.Find("Canvas").transform;
        // In landscape the width is 800 × aspect × 3/4 with height 600, so an aspect of 4/3 gives
        // exactly 800 × 600.
        Assert.Equal(800f * Camera.main.aspect * 3f / 4f, canvas.sizeDelta.x, 3);
        Assert.Equal(600f, canvas.sizeDelta.y);

        Screen.orientation = ScreenOrientation.Portrait;
        EngineHost.LoadScene(1);
        Run(0f);
        canvas = (RectTransform)GameObject.Find("Canvas").transform;
        // In portrait the height is 600 × aspect × 3/2, so an aspect of 2/3 gives 600.
        Assert.Equal(600f * Camera.main.aspect * 3f / 2f, canvas.sizeDelta.y, 3);
    }

    [Fact]
    public void DoubleTextMirrorsItsParent()
    {
        EngineHost.LoadScene(1);
        Text label = GameObject.Find("Label").GetComponent<Text>();
        Text shadow = GameObject.Find("LabelShadow").GetComponent<Text>();
        // The shadow copies the label's text only when a frame runs.
        Run(0f);
        Assert.Equal("Play", shadow.text);

        label.text = "Go";
        Run(0f);
        Assert.Equal("Go", shadow.text);
    }
}
