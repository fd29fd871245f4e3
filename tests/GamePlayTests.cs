/*
 * Drives GamePlay through Hand as the example host does. Each test then checks object activity,
 * PlayerPrefs, Time, AudioListener, RCC_Settings and AdsManager. Every test begins with Start,
 * which closes the previous scene and clears prefs and ads. Time, AudioListener.pause and
 * RCC_Settings are static and are not reset, so a test that changes them must put them back.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class: the engine's state is static, so the tests run one after another.
public class GamePlayTests
{
    // Closes the scene a test before left open, then starts GamePlay as the example does.
    static GamePlay Start(int level, int car)
    {
        // In the first test no scene is open, so this only sets sceneToLoad, and the GamePlay
        // constructor clears it again.
        SceneManager.LoadScene("GamePlay");
        PlayerPrefs.DeleteAll();
        AdsManager.Instance = new AdsManager();
        return GamePlay.Open(level, car);
    }

    [Fact]
    public void NightLevelStartsWithTheChosenCarAndItsHeadlight()
    {
        // Level 32 with car 1. The car is expected one unit above its start at (320, 2, 0).
        var scene = Start(32, 1);

        Assert.Equal(new[] { "Level32" }, scene.levels.Where(l => l.activeSelf).Select(l => l.name));
        Assert.True(scene.cars[1].activeSelf);
        Assert.False(scene.cars[0].activeSelf);
        Assert.Equal(new Vector3(320, 3, 0), scene.cars[1].transform.position);
        Assert.Same(scene.cars[1].transform, RCC_Camera._instance.playerCar);
        Assert.True(scene.headlights[1].activeSelf);
        Assert.Same(scene.nightSky, RenderSettings.skybox);
        Assert.Equal(Color.black, RenderSettings.ambientLight);
        Assert.True(scene.music.isPlaying);
        Assert.Equal("Music3", scene.music.clip.name);
    }

    [Theory]
    [InlineData(5, "Music1")]
    [InlineData(15, "Music2")]
    [InlineData(25, "Music3")]
    public void MusicFollowsBandsOfTenAndDayLevelsLeaveTheHeadlightOff(int level, string clip)
    {
        var scene = Start(level, 0);

        Assert.Equal(clip, scene.music.clip.name);
        Assert.False(scene.headlights[0].activeSelf);
    }

    [Fact]
    public void ThirdBBHitFailsTheLevel()
    {
        var scene = Start(5, 0);
        // A Wall hit leaves health at 30 and each BB hit takes off 10. The third BB hit reaches 0,
        // which fails the level, stops the music and asks for one full-screen ad.
        scene.Hand("collide Wall");
        Assert.Equal(30, scene.car.Health_Slider.value);

        scene.Hand("collide BB");
        scene.Hand("collide BB");
        Assert.Equal(10, scene.car.Health_Slider.value);
        Assert.False(scene.ui.FailPanel.activeSelf);

        scene.Hand("collide BB");
        Assert.True(scene.ui.FailPanel.activeSelf);
        Assert.False(scene.music.isPlaying);
        Assert.Equal(1, AdsManager.Instance.fullScreenAds);
    }

    [Theory]
    [InlineData("collide HitB")]
    [InlineData("trigger Plane")]
    public void HitBAndPlaneFailAtOnce(string line)
    {
        var scene = Start(5, 0);
        scene.Hand(line);

        Assert.True(scene.ui.FailPanel.activeSelf);
    }

    [Fact]
    public void BarriersPlayTheirStateOneSecondLater()
    {
        // The barrier state is played through Invoke one second later. After 0.5 seconds it is
        // still null, and it plays at exactly 1.0 because due <= time. This needs timeScale to be
        // 1.
        var scene = Start(5, 0);
        scene.Hand("trigger Barrierdown");
        scene.Hand("wait 0.5");
        Assert.Null(scene.car.anim.state);
        scene.Hand("wait 0.5");
        Assert.Equal("BarrierDown", scene.car.anim.state);

        scene.Hand("trigger Barrierup");
        scene.Hand("wait 1");
        Assert.Equal("BarrierUp", scene.car.anim.state);
    }

    [Fact]
    public void CompletingAddsPointsOverRestartsAndRaisesTheBandCounter()
    {
        // Level 12 earns points[12] = 220 and lifts Level2 from 2 to 3, while level 10 leaves it
        // at 2. PlayerPrefs survive RestartFun, so completing the rebuilt scene gives 220 + 220 =
        // 440.
        var scene = Start(12, 0);
        PlayerPrefs.SetInt("Level2", 2);
        scene.Hand("CompleteFun");

        Assert.False(scene.music.isPlaying);
        Assert.True(scene.ui.CompletePanel.activeSelf);
        Assert.Equal("220", scene.ui.CompletePointsText.text);
        Assert.Equal(220, PlayerPrefs.GetInt("Points"));
        Assert.Equal(3, PlayerPrefs.GetInt("Level2"));
        Assert.Equal(1, AdsManager.Instance.fullScreenAds);

        scene.Hand("RestartFun");
        new GamePlay().Hand("CompleteFun");
        Assert.Equal(440, PlayerPrefs.GetInt("Points"));
    }

    [Fact]
    public void ReplayingALowerLevelLeavesTheBandCounter()
    {
        var scene = Start(10, 0);
        PlayerPrefs.SetInt("Level2", 2);
        scene.Hand("CompleteFun");

        Assert.Equal(2, PlayerPrefs.GetInt("Level2"));
    }

    [Fact]
    public void CompleteAndFailExcludeEachOther()
    {
        // The second Start clears PlayerPrefs, so the first half's outcome does not carry into the
        // second.
        var failed = Start(5, 0);
        failed.Hand("FailFun");
        failed.Hand("CompleteFun");
        Assert.False(failed.ui.CompletePanel.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Points"));

        var completed = Start(5, 0);
        completed.Hand("CompleteFun");
        completed.Hand("FailFun");
        Assert.False(completed.ui.FailPanel.activeSelf);
    }

    [Fact]
    public void PauseShowsItsPanelAndBannersAndResumeHidesThem()
    {
        // A pause sets timeScale to 0.000001, shows three banners and asks for one full-screen ad.
        // Resume removes every banner and restores timeScale to 1.
        var scene = Start(5, 0);
        scene.Hand("PauseFun");
        Assert.True(scene.ui.PausePanel.activeSelf);
        Assert.Equal(3, AdsManager.Instance.banners.Count);
        Assert.Equal(0.000001f, Time.timeScale);
        Assert.Equal(1, AdsManager.Instance.fullScreenAds);

        scene.Hand("ResumeFun");
        Assert.False(scene.ui.PausePanel.activeSelf);
        Assert.Empty(AdsManager.Instance.banners);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void CamStCyclesThroughTheThreeCameras()
    {
        // Camera0 starts active, so three presses step through Camera1, Camera2 and back to
        // Camera0.
        var scene = Start(5, 0);
        foreach (var camera in new[] { "Camera1", "Camera2", "Camera0" })
        {
            scene.Hand("CamSt");
            Assert.Equal(new[] { camera }, scene.cameras.Where(c => c.activeSelf).Select(c => c.name));
        }
    }

    [Fact]
    public void SoundOffPausesAudioAndSoundOnUndoesIt()
    {
        var scene = Start(5, 0);
        scene.Hand("SoundOff");
        Assert.True(AudioListener.pause);
        Assert.False(scene.ui.soundon.gameObject.activeSelf);
        Assert.True(scene.ui.soundoff.gameObject.activeSelf);

        scene.Hand("SoundOn");
        Assert.False(AudioListener.pause);
        Assert.True(scene.ui.soundon.gameObject.activeSelf);
        Assert.False(scene.ui.soundoff.gameObject.activeSelf);
    }

    [Fact]
    public void ChangeContTogglesTheSteeringWheel()
    {
        // Two presses leave the static setting and the ChangeControl pref where they started.
        var scene = Start(5, 0);
        scene.Hand("ChangeCont");
        Assert.True(RCC_Settings.instance.useSteeringWheelForSteering);
        Assert.Equal(1, PlayerPrefs.GetInt("ChangeControl"));

        scene.Hand("ChangeCont");
        Assert.False(RCC_Settings.instance.useSteeringWheelForSteering);
        Assert.Equal(0, PlayerPrefs.GetInt("ChangeControl"));
    }

    /// <summary>
    /// AllinOne loads build index 0, which is compared as a boxed int. IsNext is 1 only after
    /// NextFun.
    /// </summary>
    [Theory]
    [InlineData("HomeFun", "Splash")]
    [InlineData("NextFun", "MainMenu")]
    [InlineData("AllinOne", 0)]
    public void ButtonsLoadTheirScene(string button, object sceneToLoad)
    {
        Start(5, 0).Hand(button);

        Assert.Equal(sceneToLoad, SceneManager.sceneToLoad);
        Assert.Equal(button == "NextFun" ? 1 : 0, PlayerPrefs.GetInt("IsNext"));
    }

    [Fact]
    public void RestartBuildsTheSceneAfreshWithItsOwnManagers()
    {
        // RestartFun's load disables and destroys the old objects, so a HitB sent to the new scene
        // shows only the new scene's FailPanel.
        var old = Start(5, 0);
        old.Hand("RestartFun");
        var scene = new GamePlay();
        scene.Hand("collide HitB");

        Assert.True(scene.ui.FailPanel.activeSelf);
        Assert.False(old.ui.FailPanel.activeSelf);
    }

    [Fact]
    public void RateUsOpensTheStorePageAndCloseHidesTheRatingPanel()
    {
        var scene = Start(5, 0);
        // RatingPanel starts active, so this step shows that CloseRatingPanel hides it.
        scene.Hand("RateUsFun");
        Assert.StartsWith("https://play.google.com/store/apps/details?id=", Application.openedURL);

        scene.Hand("CloseRatingPanel");
        Assert.False(scene.ui.RatingPanel.activeSelf);
    }
}
