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
        SceneManager.LoadScene("GamePlay");
        PlayerPrefs.DeleteAll();
        AdsManager.Instance = new AdsManager();
        return GamePlay.Open(level, car);
    }

    [Fact]
    public void NightLevelStartsWithTheChosenCarAndItsHeadlight()
    {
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
}
