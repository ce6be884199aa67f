/*
 * Test helper that sets up a fresh run and drives levels frame by frame. Fresh resets the Host,
 * points PlayerPrefs at a new temp file, clears GameMemory, fixes the platform, seeds Random and
 * registers the scenes. It can also write the current game ID and gender, and must run before
 * Load. Test parallelization is turned off because this state lives in static members shared by
 * every test.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a level of the example's scenes on a fresh PlayerPrefs file and a seeded Random.</summary>
public static class Play
{
    public static void Fresh(string gameId = "1", string gender = "male")
    {
        Host.Reset();
        PlayerPrefs.Path = Path.Combine(Path.GetTempPath(), "prefs-" + System.Guid.NewGuid() + ".txt");
        GameMemory.stringVariables.Clear();
        GameMemory.intVariables.Clear();
        GameMemory.floatVariables.Clear();
        Application.platform = RuntimePlatform.WindowsPlayer;
        ImmersiveModeUnityPlugin.ImmersiveModeEnabled = false;
        Random.InitState(7);
        Scenes.Register();
        if (gameId != null) PlayerPrefs.SetString("CurrentGameID", gameId);
        // The gender key ends with the game ID, so passing gender without gameId writes the key
        // "CurrentGender " with nothing after the space.
        if (gender != null) PlayerPrefs.SetString("CurrentGender " + gameId, gender);
    }

    public static void Load(int level)
    {
        Host.LoadLevel(level);
        Host.RunFrame();
    }

    public static void World(string gameId = "1") { Fresh(gameId); Load(2); }

    public static void Menu() { Fresh(); Load(1); }

    public static void Seconds(float s)
    {
        // At 60 frames a second, 9.5 seconds rounds to 570 frames and 0.1 second to 6.
        for (int n = (int)System.Math.Round(s * 60); n > 0; n--) Host.RunFrame();
    }

    public static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<GUIText>().text;
    }
}
