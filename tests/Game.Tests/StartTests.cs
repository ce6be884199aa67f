/*
 * Loads the menu and then the world level and checks the flags, logo and HUD texts, with every
 * stat at 100% and every skill at 1. Two more tests check that the immersive-mode plugin calls
 * into Android Java and turns on only when Application.platform is Android.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void TheMenuShowsThenTheWorldHudShowsFullStatsAndSkillsAtLevelOne()
    {
        Play.Menu();
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.True(GameObject.Find("PaidMenu").activeSelf);
        Assert.Null(GameObject.Find("FreeMenu"));
        Assert.True(GameObject.Find("Logo").GetComponent<GUITexture>().enabled);
        Assert.Equal("English", GameObject.Find("MainLanguageFlag").GetComponent<GUITexture>().texture.name);

        Play.Load(2);
        foreach (string stat in new[] { "Health", "Hunger", "Thirst", "Stamina", "Temperature", "Radiation" })
            Assert.Equal(stat + ": 100%", Play.Text("PlayerStatText" + stat));
        foreach (string skill in PlayerLevelFunctions.GetPlayerLevelNames())
            Assert.Equal(skill + ": 1", Play.Text("PlayerStatText" + skill + "Level"));
    }

    [Fact]
    public void OnAndroidTheImmersiveModePluginReachesTheDevice()
    {
        Play.Fresh();
        // The platform must be changed after Fresh, which sets WindowsPlayer, and before the level
        // loads.
        Application.platform = RuntimePlatform.Android;
        Play.Load(2);
        // AndroidJavaClass.Calls must hold the full Java class path joined to the method name.
        Assert.Contains("com.platoevolved.immersivemode.UnityAndroidInterface.HideSystemUI", AndroidJavaClass.Calls);
        Assert.True(ImmersiveModeUnityPlugin.ImmersiveModeEnabled);
    }

    [Fact]
    public void OffAndroidTheImmersiveModeStaysOff()
    {
        Play.World();
        Assert.False(ImmersiveModeUnityPlugin.ImmersiveModeEnabled);
    }
}
