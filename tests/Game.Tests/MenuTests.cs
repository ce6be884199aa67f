/*
 * Drives the menus and settings through the same messages their buttons send, then checks the
 * window state held by MainMenuManager, the scene objects and the saved preferences. Navigation
 * tests follow windows and panels opening, replacing, closing and being locked by death. Settings
 * tests tick boxes and drag knobs, then check that values are saved and applied both right away in
 * the world and at the next load. Language tests check the chosen language, the flags offered and
 * what Translate returns for missing text or an unknown language.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    static MainMenuManager Manager => GameObject.Find("_Manager").GetComponent<MainMenuManager>();
    static GameObject Find(string name) => GameObject.Find(name);

    // As the example's "send": a wired button's message, then a frame.
    static void Send(string target, string method, object arg = null)
    {
        GameObject o = Find(target) ?? Find(target + "(Clone)");
        // SendMessage with an argument is used only when one is given, so handlers that take no
        // parameter still receive the message.
        if (arg == null) o.SendMessage(method); else o.SendMessage(method, arg);
        Host.RunFrame();
    }

    static void Press(string button)
    {
        Input.SetButton(button, true); Host.RunFrame();
        Input.SetButton(button, false); Host.RunFrame();
    }

    /// <summary>
    /// A box counts as ticked when the GUITexture on its Tick child is enabled.
    /// </summary>
    static bool Ticked(string box) => Find(box).transform.FindChild("Tick").GetComponent<GUITexture>().enabled;

    // ---- navigation ----

    [Fact]
    public void TheConfigButtonOpensConfigAndTurnsIntoBackWhichClosesIt()
    {
        Play.Menu();
        Send("Button_Config_Window", "ButtonAction");
        // The 1.5 s wait lets the opening effect finish before the scale is read.
        Play.Seconds(1.5f);
        Assert.Equal("Config", Manager.WindowString);
        Assert.Equal(Vector3.one, Find("ConfigWindow(Clone)").transform.localScale);
        // The same button turns into Back while the window is open: its window field, its icon,
        // the menus shifted to x = 1 and the hidden logo all reverse on the second press.
        Assert.Equal("Back", Find("Button_Config_Window").GetComponent<ButtonActionToggleWindowPanel>().window);
        Assert.Equal("BackIcon", Find("ConfigBackIcon").GetComponent<GUITexture>().texture.name);
        Assert.Equal(1f, Find("MainMenus").transform.position.x);
        Assert.False(Find("Logo").GetComponent<GUITexture>().enabled);

        Send("Button_Config_Window", "ButtonAction");
        Play.Seconds(1.5f);
        Assert.Equal("", Manager.WindowString);
        Assert.Null(Find("ConfigWindow(Clone)"));
        Assert.Equal("Config", Find("Button_Config_Window").GetComponent<ButtonActionToggleWindowPanel>().window);
        Assert.Equal("ConfigIcon", Find("ConfigBackIcon").GetComponent<GUITexture>().texture.name);
        Assert.Equal(0f, Find("MainMenus").transform.position.x);
        Assert.True(Find("Logo").GetComponent<GUITexture>().enabled);
    }

    [Fact]
    public void ASecondWindowReplacesTheFirstAndEscapeWithNothingOpenAsksToExit()
    {
        Play.Menu();
        Send("Button_Config_Window", "ButtonAction");
        // Sets the scale on the prefab before opening, so the new Language window grows to 0.8
        // instead of 1.
        Manager.LanguagePanelPrefab.GetComponent<WindowOpenEffect>().targetScale = 0.8f;
        Send("Button_Language_Paid", "ButtonAction");
        Assert.Equal("Language", Manager.WindowString);
        Play.Seconds(0.5f);
        // Opening a second window closes the first within half a second.
        Assert.Null(Find("ConfigWindow(Clone)"));
        Assert.Equal(Vector3.one * 0.8f, Find("LanguagePanel(Clone)").transform.localScale);

        // The first Escape closes the open window; the second, with nothing open, opens the exit
        // confirmation.
        Input.SetKey(KeyCode.Escape, true); Host.RunFrame(); Input.SetKey(KeyCode.Escape, false); Host.RunFrame();
        Assert.Equal("", Manager.WindowString);
        Input.SetKey(KeyCode.Escape, true); Host.RunFrame(); Input.SetKey(KeyCode.Escape, false); Host.RunFrame();
        Assert.Equal("ConfirmWindowExit", Manager.WindowString);
        Assert.NotNull(Find("ConfirmGameExitWindow(Clone)"));
    }

    [Fact]
    public void InventoryOpensWithCraftingPausingTheGameAndPressingItAgainGoesBack()
    {
        Play.World();
        Press("Inventory");
        // The Inventory button opens two panels at once, Inventory on the left and Crafting on the
        // right, pauses input, frees the cursor and hides the HUD texts.
        Assert.Equal("Inventory", Manager.LeftPanelString);
        Assert.Equal("Crafting", Manager.RightPanelString);
        Assert.True(GameController.instance.pausedInput);
        Assert.False(Screen.lockCursor);
        Assert.False(Find("PlayerStatTextHealth").GetComponent<GUIText>().enabled);
        Assert.False(Find("MainActionButtonLabel").GetComponent<GUIText>().enabled);
        Play.Seconds(1);
        // After a second the panel has slid to x ≈ 0.2444, checked to 4 decimal places.
        Assert.Equal(0.2444372f, Find("InventoryPanel(Clone)").transform.position.x, 4);

        Press("Inventory");
        // Pressing again clears both panel names and restores input, cursor and HUD at once, while
        // the panels themselves are gone only after 1.5 s.
        Assert.Equal("", Manager.LeftPanelString + Manager.RightPanelString);
        Assert.False(GameController.instance.pausedInput);
        Assert.True(Screen.lockCursor);
        Assert.True(Find("PlayerStatTextHealth").GetComponent<GUIText>().enabled);
        Assert.True(Find("MainActionButtonLabel").GetComponent<GUIText>().enabled);
        Play.Seconds(1.5f);
        Assert.Null(Find("InventoryPanel(Clone)"));
        Assert.Null(Find("CraftingPanel(Clone)"));
    }

    [Theory]
    [InlineData("", "InGameMainMenuFree(Clone)")]
    [InlineData("1", "InGameMainMenu(Clone)")]
    public void BackWithNothingOpenInTheWorldOpensTheInGameMenu(string appIsFree, string menu)
    {
        Play.Fresh();
        // An empty AppIsFree selects the free in-game menu and "1" the other, as given by the
        // InlineData pairs.
        PlayerPrefs.SetString("AppIsFree", appIsFree);
        Play.Load(2);
        Send("Button_Back", "ButtonAction");
        Assert.Equal("GameMainMenu", Manager.WindowString);
        Assert.NotNull(Find(menu));
        Send("Button_Back", "ButtonAction");
        Assert.Equal("", Manager.WindowString);
    }

    [Fact]
    public void DeathClosesWhatIsOpenAndBackCannotCloseIt()
    {
        Play.World();
        InventoryItemFunctions.AddItemToInventory(new Inventory_Apple());
        Press("Inventory");
        Scenes.Click(Find("InventoryCell 0"));
        // The drop confirm overlay is left open so the test can show that death closes overlays as
        // well as panels.
        Send("ItemDetailsInventoryRight", "ItemDetailsButtonFired", "Button 1");   // Drop asks first
        // HitPlayer(-100) followed by a frame leads to the Death window.
        PlayerFunctions.HitPlayer(-100);
        Host.RunFrame();
        Assert.Equal("Death", Manager.WindowString);
        Assert.Equal("", Manager.LeftPanelString + Manager.RightPanelString + Manager.OverlapWindowString);
        Send("Button_Back", "ButtonAction");
        // Back is sent while dead, and a second later the Death window, its instance and the
        // paused input are all still there.
        Play.Seconds(1);
        Assert.Equal("Death", Manager.WindowString);
        Assert.NotNull(Find("DeathWindow(Clone)"));
        Assert.True(GameController.instance.pausedInput);
    }

    // ---- settings ----

    [Fact]
    public void ClickingABoxTicksOnlyItAndSavesItUnderItsSharedKey()
    {
        Play.Menu();
        Send("Button_Config_Window", "ButtonAction");
        Scenes.Click(Find("QualityCheckboxHigh"));
        Assert.True(Ticked("QualityCheckboxHigh"));
        // Boxes sharing a key act as a group: ticking Low unticks High and Medium, and only the
        // last choice per key is saved.
        Scenes.Click(Find("QualityCheckboxLow"));
        Assert.True(Ticked("QualityCheckboxLow"));
        Assert.False(Ticked("QualityCheckboxHigh") || Ticked("QualityCheckboxMedium"));
        Scenes.Click(Find("FogCheckboxOn"));
        Play.Seconds(10);
        Assert.Equal("Low", PlayerPrefs.GetString("GraphicsSetting"));
        Assert.Equal("On", PlayerPrefs.GetString("FogSetting"));
    }

    [Fact]
    public void TabsShowOnePageAtATime()
    {
        Play.Menu();
        Send("Button_Config_Window", "ButtonAction");
        Assert.True(Find("ConfigGraphicsPage").activeSelf);
        // GameObject.Find returns only active objects, so a null here means the page is inactive
        // or absent.
        Assert.Null(Find("ConfigControlsPage"));
        Send("ConfigWindow", "ActivateTab", 1);
        Assert.Null(Find("ConfigGraphicsPage"));
        Assert.NotNull(Find("ConfigControlsPage"));
        // The tab textures follow the active tab: index 1 shows TabActive and index 0 TabInactive.
        Assert.Equal("TabInactive", Find("ConfigTab 0").GetComponent<GUITexture>().texture.name);
        Assert.Equal("TabActive", Find("ConfigTab 1").GetComponent<GUITexture>().texture.name);
    }

    [Fact]
    public void InTheWorldTheBoxesTakeEffect()
    {
        Play.World();
        Send("Button_Config_Window", "ButtonAction");
        foreach (string box in new[] { "QualityCheckboxHigh", "FogCheckboxOn", "WaterCheckboxLow", "GrassCheckboxMedium" })
            Scenes.Click(Find(box));
        // High maps to quality level 2 with Antialiasing, SunShafts and Bloom on; water Low
        // selects Simple, and grass Medium a density of 0.5.
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.True(Camera.main.GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>().enabled);
        Assert.True(Camera.main.GetComponent<UnityStandardAssets.ImageEffects.SunShafts>().enabled);
        Assert.True(Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().enabled);
        Assert.True(RenderSettings.fog);
        Assert.Equal(UnityStandardAssets.Water.Water.WaterMode.Simple, Find("Water").GetComponent<UnityStandardAssets.Water.Water>().waterMode);
        Assert.Equal(0.5f, Terrain.activeTerrain.detailObjectDensity);

        foreach (string box in new[] { "QualityCheckboxMedium", "FogCheckboxOff", "WaterCheckboxHigh", "GrassCheckboxNone" })
            Scenes.Click(Find(box));
        // Medium maps to level 1 with SunShafts off; water High selects Refractive, and grass None
        // a density of 0.
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Assert.False(Camera.main.GetComponent<UnityStandardAssets.ImageEffects.SunShafts>().enabled);
        Assert.False(RenderSettings.fog);
        Assert.Equal(UnityStandardAssets.Water.Water.WaterMode.Refractive, Find("Water").GetComponent<UnityStandardAssets.Water.Water>().waterMode);
        Assert.Equal(0f, Terrain.activeTerrain.detailObjectDensity);
    }

    [Fact]
    public void DraggedKnobsAreSavedAndTakenByTheWorld()
    {
        Play.World();
        Send("Button_Config_Window", "ButtonAction");
        Send("ConfigWindow", "ActivateTab", 1);
        Play.Seconds(1.5f);
        foreach (string knob in new[] { "DrawDistance", "CameraSensitivity", "AmbienceVolume", "SFXVolume" })
            Scenes.Drag(Find("Knob_" + knob), 128);
        float draw = GameMemory.GetFloat("", "DrawDistance"), aim = GameMemory.GetFloat("", "AimSensitivity");
        float ambience = GameMemory.GetFloat("", "AmbienceVolume"), sfx = GameMemory.GetFloat("", "SFXVolume");
        // A 128 drag gives 0.1 / 0.37 ≈ 0.27, and the CameraSensitivity knob writes
        // AimSensitivity, so the two values match.
        Assert.Equal(0.1f / 0.37f, draw, 4);
        Assert.Equal(draw, aim);
        // The world derives far clip as draw * 2000 + 50 and turn speed as 2 + aim * 8.
        Assert.Equal(draw * 2000 + 50, Camera.main.farClipPlane, 2);
        Assert.Equal(2 + aim * 8, Camera.main.GetComponent<OrbitCamera>().turnSpeed, 3);
        Assert.Equal(ambience, Find("AmbienceSound").GetComponent<AudioSource>().volume);
        Assert.Equal(sfx, Find("WaterSound").GetComponent<AudioSource>().volume);

        Scenes.Drag(Find("Knob_AimSensitivity"), 64);
        Assert.Equal(0.1f, GameMemory.GetFloat("", "AimSensitivity"), 4);
        Scenes.Drag(Find("Knob_AimSensitivity"), -128);
        // A drag far enough left gives exactly 0, so turn speed drops to 2 + 0 * 8 = 2.
        Assert.Equal(0f, GameMemory.GetFloat("", "AimSensitivity"));
        Assert.Equal(2f, Camera.main.GetComponent<OrbitCamera>().turnSpeed);
    }

    [Fact]
    public void SavedSettingsAreAppliedAtLoad()
    {
        Play.Fresh();
        PlayerPrefs.SetString("GraphicsSetting", "High");
        PlayerPrefs.SetString("FogSetting", "On");
        PlayerPrefs.SetString("WaterSetting", "Low");
        PlayerPrefs.SetString("GrassDensity", "High");
        PlayerPrefs.SetFloat("AimSensitivity", 0.5f);
        PlayerPrefs.SetFloat("DrawDistance", 0.25f);
        PlayerPrefs.SetFloat("AmbienceVolume", 0.4f);
        PlayerPrefs.SetFloat("SFXVolume", 0.3f);
        Play.Load(2);
        // Worked from the saved values: 0.25 * 2000 + 50 = 550 far clip, and 2 + 0.5 * 8 = 6 turn
        // speed.
        Assert.Equal(550f, Camera.main.farClipPlane, 2);
        Assert.Equal(0.4f, Find("AmbienceSound").GetComponent<AudioSource>().volume);
        Assert.Equal(0.3f, Find("WaterSound").GetComponent<AudioSource>().volume);
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.True(Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().enabled);
        Assert.True(RenderSettings.fog);
        Assert.Equal(UnityStandardAssets.Water.Water.WaterMode.Simple, Find("Water").GetComponent<UnityStandardAssets.Water.Water>().waterMode);
        // Grass High loads as a density of 0.99.
        Assert.Equal(0.99f, Terrain.activeTerrain.detailObjectDensity);
        Assert.Equal(6f, Camera.main.GetComponent<OrbitCamera>().turnSpeed);
    }

    // ---- language ----

    [Fact]
    public void ChoosingALanguageStoresItChangesTheFlagClosesTheWindowAndTranslatesTheHud()
    {
        Play.Menu();
        Send("Button_Language_Paid", "ButtonAction");
        // Index 1 of the panel is French; choosing it saves the preference, changes the main flag
        // and closes the window.
        Send("LanguagePanel", "ChoseLanguage", 1);
        Assert.Equal("French", PlayerPrefs.GetString("CurrentLanguage"));
        Assert.Equal("French", Find("MainLanguageFlag").GetComponent<GUITexture>().texture.name);
        Assert.Equal("", Manager.WindowString);

        Play.Load(2);
        // After loading the world the HUD is in French, and the main action label follows the held
        // item, from Frapper to Manger once an apple is selected.
        Assert.Equal("Santé: 100%", Play.Text("PlayerStatTextHealth"));
        Assert.Equal("Frapper", Play.Text("MainActionButtonLabel"));
        InventoryItemFunctions.AddItemToInventory(new Inventory_Apple());
        Input.SetKey(KeyCode.Alpha1, true); Host.RunFrame(); Input.SetKey(KeyCode.Alpha1, false); Host.RunFrame();
        Assert.Equal("Manger", Play.Text("MainActionButtonLabel"));
    }

    [Fact]
    public void TheWindowOffersTheOtherLanguagesAndMinusOneKeepsTheCurrentOne()
    {
        Play.Fresh();
        PlayerPrefs.SetString("CurrentLanguage", "German");
        Play.Load(1);
        Send("Button_Language_Paid", "ButtonAction");
        string[] flags = Find("LanguagePanel(Clone)").GetComponent<LanguagePanel>().flags.Select(f => f.GetComponent<GUITexture>().texture.name).ToArray();
        // With German current, the panel offers every other language, German left out, and ends
        // with a Transparent flag.
        Assert.Equal(new[] { "English", "French", "Italian", "Japanese", "Polish", "Portuguese", "Russian", "Spanish", "Dutch", "Turkish", "Korean", "Romanian", "Transparent" }, flags);

        // Index -1 closes the window and keeps the current language and its flag.
        Send("LanguagePanel", "ChoseLanguage", -1);
        Assert.Equal("German", PlayerPrefs.GetString("CurrentLanguage"));
        Assert.Equal("German", Find("MainLanguageFlag").GetComponent<GUITexture>().texture.name);
        Assert.Equal("", Manager.WindowString);
    }

    [Fact]
    public void TextsTheTableLacksAndUnknownLanguagesStayAsTheyAre()
    {
        Play.Fresh();
        PlayerPrefs.SetString("CurrentLanguage", "Spanish");
        Play.Load(1);
        Assert.Equal("Salud", Languages.instance.Translate("Health"));
        // Text missing from the table comes back unchanged.
        Assert.Equal("Not in the table", Languages.instance.Translate("Not in the table"));
        PlayerPrefs.SetString("CurrentLanguage", "Klingon");
        Languages.instance.UpdateLanguage();
        // An unknown language, applied through UpdateLanguage, returns the source text instead of
        // a translation.
        Assert.Equal("Health", Languages.instance.Translate("Health"));
    }
}
