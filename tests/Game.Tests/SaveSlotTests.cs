/*
 * Drives the main menu's save-slot window through clicks, then checks which level loads and which
 * PlayerPrefs keys are written or removed. It covers a new game, a continued game, a game whose
 * slot names a later level, and deleting a save. Each test starts with Fresh(null, null), so no
 * current game ID or gender is stored up front.
 */
using UnityEngine;
using Xunit;

public class SaveSlotTests
{
    /// <summary>
    /// Callers must run Play.Fresh first, because this loads the menu without resetting anything.
    /// The second of frames lets the slot window appear.
    /// </summary>
    static void OpenSlots()
    {
        Play.Load(1);
        GameObject.Find("Button_SinglePlayer_Paid").SendMessage("ButtonAction");
        Play.Seconds(1);
    }

    static void Click(string name) { Scenes.Click(GameObject.Find(name)); }

    /// <summary>
    /// Transform.FindChild also returns inactive children, so the question can be read while it is
    /// hidden.
    /// </summary>
    static GameObject Question() { return GameObject.Find("StartSinglePlayerWindow(Clone)").transform.FindChild("SureDeleteQuestion").gameObject; }

    [Fact]
    public void ANewMaleGameIsPlayedThenContinuedWithItsValues()
    {
        Play.Fresh(null, null);
        OpenSlots();
        Click("SaveSlot 1");
        Click("StartButton");
        Click("GenderButton male");
        Play.Seconds(0.1f);
        // Level 2 is the world level, the same one Play.World loads.
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal("1", PlayerPrefs.GetString("CurrentGameID"));
        Assert.Equal("male", PlayerPrefs.GetString("CurrentGender 1"));
        Assert.NotNull(GameObject.Find("MaleCharacter"));
        Assert.Null(GameObject.Find("FemaleCharacter"));
        Assert.Equal("Hunger: 100%", Play.Text("PlayerStatTextHunger"));

        PlayerFunctions.AddPlayerHunger(-30);
        Input.SetKey(KeyCode.Alpha0, true);
        Play.Seconds(0.1f);
        Input.SetKey(KeyCode.Alpha0, false);
        // Runs 1860 frames, past the ten-second mark at which SaveDataTests sees memory values
        // reach PlayerPrefs.
        Play.Seconds(31);
        // A second run: PlayerPrefs come back from their file and memory starts empty.
        PlayerPrefs.Save();
        // Setting Path drops the in-memory store, so the next read reloads from the file just
        // saved.
        PlayerPrefs.Path = PlayerPrefs.Path;
        GameMemory.stringVariables.Clear();
        GameMemory.intVariables.Clear();
        GameMemory.floatVariables.Clear();
        OpenSlots();
        Assert.Equal("Continue", Play.Text("SaveSlot 1 Label"));
        Assert.Equal("New game", Play.Text("SaveSlot 0 Label"));
        Click("SaveSlot 1");
        Click("StartButton");
        Play.Seconds(0.1f);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal("Hunger: 70%", Play.Text("PlayerStatTextHunger"));
        Assert.Equal("Health: 9", Play.Text("PlayerStatTextHealthLevel"));
        Assert.NotNull(GameObject.Find("MaleCharacter"));
    }

    [Fact]
    public void ContinuingLoadsTheLevelTheSaveWasLastIn()
    {
        Play.Fresh(null, null);
        // Slot 0 points at game 5, and that game's last level is named RadiatedWorld.
        PlayerPrefs.SetString("SaveSlot 0", "5");
        PlayerPrefs.SetString("CurrentLoadingLevel 5", "RadiatedWorld");
        OpenSlots();
        Click("SaveSlot 0");
        Click("StartButton");
        // No frames run after the click, so the level change happens within the click itself.
        Assert.Equal(4, Application.loadedLevel);
        Assert.Equal("5", PlayerPrefs.GetString("CurrentGameID"));
    }

    [Fact]
    public void StartNeedsASlotAndAnEmptyOneAsksTheGenderFirst()
    {
        Play.Fresh(null, null);
        OpenSlots();
        MainMenuManager manager = GameObject.Find("_Manager").GetComponent<MainMenuManager>();
        Click("StartButton");
        // With no slot chosen, StartButton opens no window.
        Assert.Equal("", manager.OverlapWindowString);
        Click("SaveSlot 2");
        Click("StartButton");
        Assert.Equal("GenderSelectPanel", manager.OverlapWindowString);
        Assert.Equal(1, Application.loadedLevel);
        Click("GenderButton female");
        Play.Seconds(0.1f);
        Assert.Equal(2, Application.loadedLevel);
        // The new game gets ID 1, and slot 2 records that ID.
        Assert.Equal("1", PlayerPrefs.GetString("SaveSlot 2"));
        Assert.Equal("female", PlayerPrefs.GetString("CurrentGender 1"));
        Assert.NotNull(GameObject.Find("FemaleCharacter"));
        Assert.Null(GameObject.Find("MaleCharacter"));
    }

    [Fact]
    public void DeleteAsksFirstNoKeepsTheSaveYesEmptiesTheSlot()
    {
        Play.Fresh(null, null);
        PlayerPrefs.SetString("SaveSlot 1", "1");
        // With LastGameID at 1, the game started after the delete gets ID 2.
        PlayerPrefs.SetInt("LastGameID", 1);
        PlayerPrefs.SetString("CurrentGender 1", "male");
        PlayerPrefs.SetInt("PlayerHungerAmount 1", 40);
        OpenSlots();
        Click("SaveSlot 0");
        Click("DeleteButton");
        // Slot 0 is empty, so Delete does not ask.
        Assert.False(Question().activeSelf);

        Click("SaveSlot 1");
        // Selecting a slot loads its saved values into GameMemory under that game's ID.
        Assert.Equal(40, GameMemory.GetInt("1", "PlayerHungerAmount"));
        Click("DeleteButton");
        Assert.True(Question().activeSelf);
        Click("StartButton");
        // While the question shows, Start loads no level.
        Assert.Equal(1, Application.loadedLevel);
        GameObject.Find("SureDeleteNo").SendMessage("ButtonAction");
        Assert.False(Question().activeSelf);
        Assert.Equal("Continue", Play.Text("SaveSlot 1 Label"));

        Click("DeleteButton");
        GameObject.Find("SureDeleteYes").SendMessage("ButtonAction");
        Assert.False(Question().activeSelf);
        Assert.Equal("New game", Play.Text("SaveSlot 1 Label"));
        // Yes removes the game's PlayerPrefs keys, not only the slot's label.
        Assert.False(PlayerPrefs.HasKey("PlayerHungerAmount 1"));
        Assert.False(PlayerPrefs.HasKey("CurrentGender 1"));

        Click("StartButton");
        Click("GenderButton male");
        Play.Seconds(0.1f);
        Assert.Equal("2", PlayerPrefs.GetString("CurrentGameID"));
        // Hunger is back at 100%, so the deleted save's 40 was not reused.
        Assert.Equal("Hunger: 100%", Play.Text("PlayerStatTextHunger"));
    }
}
