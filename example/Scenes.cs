// The engine's scenes and prefabs, built in code: the main menu (level 1) and the world (level 2,
// and level 4, the radiated one), with the names, tags, components and prefabs that the game's
// scripts look up. The host program and the tests load them through Host.LoadLevel.
using System;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Builds every scene object in code and reports the running scene as text. Register binds level
/// numbers to builder methods. BuildMenu and BuildWorld both start from BuildCommon, which
/// registers the shared prefabs, creates the singletons, the camera and the menu manager, and fills
/// the manager's prefab fields before the level's own parts are added. The helpers Make, Texture,
/// Text, Box and Cell place each object while its parent still sits at the origin, so those numbers
/// become offsets from the parent once the parent moves. Click and Drag drive Input and
/// Host.RunFrame to act as the mouse, and Show reads back only the sections whose objects exist.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Host.ClearRegistrations();
        // Levels 2 and 4 share one builder. While building, the only thing that differs is the sky
        // hour in BuildWorld, which reads Application.loadedLevel.
        Host.RegisterLevel(1, "MainMenu", BuildMenu);
        Host.RegisterLevel(2, "MainWorld", BuildWorld);
        Host.RegisterLevel(4, "RadiatedWorld", BuildWorld);
    }

    /// <summary>
    /// Maps a short scene name to a level number: "world" gives 2 and "radiated" gives 4. Anything
    /// else, null included, falls back to the main menu, 1.
    /// </summary>
    public static int LevelIndex(string name)
    {
        if (name == "world") return 2;
        if (name == "radiated") return 4;
        return 1;
    }

    // ---- building blocks ----

    static GameObject Make(string name, GameObject parent = null, string tag = null, float x = 0, float y = 0, float z = 0)
    {
        // The parent is set before the position, and the position is a world position. A child
        // built while its parent is at the origin therefore keeps these numbers as its offset from
        // the parent.
        GameObject o = new GameObject(name);
        if (tag != null) o.tag = tag;
        if (parent != null) o.transform.parent = parent.transform;
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    static Texture2D Art(string path)
    {
        // A null result stays null through the cast, so a missing image leaves the texture unset
        // rather than failing here.
        return (Texture2D)Resources.Load(path, typeof(Texture2D));
    }

    static GameObject Text(string name, GameObject parent, string text, float x, float y)
    {
        GameObject o = Make(name, parent, null, x, y);
        // The object gets no tag and sits at (x, y). Its GUIText content is set at once.
        o.AddComponent<GUIText>().text = text;
        return o;
    }

    static GameObject Texture(string name, GameObject parent, float x, float y, string art = "Images/GUI/Button", float w = 64, float h = 32)
    {
        GameObject o = Make(name, parent, null, x, y);
        GUITexture t = o.AddComponent<GUITexture>();
        t.texture = Art(art);
        // The inset centres the image on the object's position: the default 64 by 32 gives
        // Rect(-32, -16, 64, 32).
        t.pixelInset = new Rect(-w / 2, -h / 2, w, h);
        return o;
    }

    static GameObject Box(string name, GameObject parent, string tag, Vector3 pos, Vector3 size, bool trigger = false)
    {
        GameObject o = Make(name, parent, tag, pos.x, pos.y, pos.z);
        // The size goes into the local scale. Trigger boxes are used for pickups, water, deploy
        // previews and the player's hit zone; solid ones for the player, tree, rock and hound.
        o.transform.localScale = size;
        o.AddComponent<Collider>().isTrigger = trigger;
        return o;
    }

    static GameObject Prefab(string path, GameObject o)
    {
        // Registers the object under the path so that a later Resources.Load of that path finds
        // it. It returns the same object so callers can chain onto it, as Deployable does.
        Resources.Register(path, o);
        return o;
    }

    static T Button<T>(string name, GameObject parent, float x, float y, string label = null) where T : Component
    {
        // The label is a child of the button's texture at the same screen point, named after the
        // button with "Label" appended. The component T goes on the texture object itself and is
        // returned so callers can set its fields.
        GameObject o = Texture(name, parent, x, y);
        if (label != null) Text(name + "Label", o, label, x, y);
        return o.AddComponent<T>();
    }

    // ---- the host's view ----

    /// <summary>Presses and releases the left mouse button on the object's GUITexture.</summary>
    public static void Click(GameObject o)
    {
        // Aims at the centre of the texture's screen rect. The press and the release each get
        // their own frame, so scripts see the button down in one frame and up in the next.
        Rect r = o.GetComponent<GUITexture>().GetScreenRect();
        Input.mousePosition = new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
        Input.SetMouseButton(0, true);
        Host.RunFrame();
        Input.SetMouseButton(0, false);
        Host.RunFrame();
    }

    /// <summary>Presses on the object's GUITexture, moves the mouse dx pixels and lets go.</summary>
    public static void Drag(GameObject o, float dx)
    {
        Rect r = o.GetComponent<GUITexture>().GetScreenRect();
        Vector3 start = new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
        // Presses at the centre and holds for one frame, then spends ten frames each moving a
        // tenth of dx, then releases at the last point. With dx 100 the mouse passes +10, +20 …
        // +100 pixels and lets go at +100.
        Input.mousePosition = start;
        Input.SetMouseButton(0, true);
        Host.RunFrame();
        for (int i = 1; i <= 10; i++)
        {
            Input.mousePosition = start + new Vector3(dx * i / 10f, 0, 0);
            Host.RunFrame();
        }
        Input.SetMouseButton(0, false);
        Host.RunFrame();
    }

    /// <summary>A PlayerPrefs value, whichever of string, int or float it was saved as.</summary>
    public static string Pref(string key)
    {
        // A missing key gives the marker "(none)" rather than a default value.
        if (!PlayerPrefs.HasKey(key)) return "(none)";
        // Tries the string read first, then the int read, then the float read, moving on whenever
        // a read gives its type's default. An int saved as 0 therefore ends up at the float read.
        if (PlayerPrefs.GetString(key) != "") return PlayerPrefs.GetString(key);
        if (PlayerPrefs.GetInt(key) != 0) return PlayerPrefs.GetInt(key).ToString();
        return PlayerPrefs.GetFloat(key).ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    public static string Show()
    {
        // Builds a multi-line snapshot of the current scene, so the same method serves the menu
        // and the world. Each section is skipped when the object it starts from is missing.
        StringBuilder s = new StringBuilder();
        s.AppendLine("level " + Application.loadedLevel + " " + Application.loadedLevelName);
        GameObject manager = GameObject.Find("_Manager");
        if (manager != null)
        {
            MainMenuManager m = manager.GetComponent<MainMenuManager>();
            s.AppendLine("window: " + m.WindowString + " | left: " + m.LeftPanelString + " | right: " + m.RightPanelString + " | overlap: " + m.OverlapWindowString);
        }
        GameObject menus = GameObject.Find("MainMenus");
        // Logo is built together with MainMenus in BuildMenu, so the logo lookup runs only in the
        // menu scene.
        if (menus != null) s.AppendLine("main menus at x " + menus.transform.position.x + (GameObject.Find("Logo").GetComponent<GUITexture>().enabled ? ", logo shown" : ", logo hidden"));
        if (GameController.instance != null) s.AppendLine("input paused: " + GameController.instance.pausedInput + ", cursor locked: " + Screen.lockCursor);
        GameObject config = GameObject.Find("Button_Config_Window");
        if (config != null) s.AppendLine("top-right button: " + config.GetComponent<ButtonActionToggleWindowPanel>().window);
        // Takes the first SettingsPanelPrefab active in the hierarchy. It reports the visible tab
        // pages, the checkboxes whose "Tick" child texture is enabled, and each knob's x position
        // with the five-character "Knob_" prefix cut off.
        SettingsPanelPrefab settings = Host.AllObjects.Select(g => g.GetComponent<SettingsPanelPrefab>()).FirstOrDefault(c => c != null && c.gameObject.activeInHierarchy);
        if (settings != null)
            s.AppendLine("config page: " + string.Join(", ", settings.TabContents.Where(p => p.activeSelf).Select(p => p.name))
                + " | ticked: " + string.Join(", ", settings.GetComponentsInChildren<SettingCheckbox>(true).Where(b => b.transform.FindChild("Tick").GetComponent<GUITexture>().enabled).Select(b => b.name))
                + " | knobs: " + string.Join(", ", settings.GetComponentsInChildren<GUITexture>(true).Where(k => k.name.StartsWith("Knob_")).Select(k => k.name.Substring(5) + " at " + k.transform.position.x.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture))));
        LanguagePanel languages = Host.AllObjects.Select(g => g.GetComponent<LanguagePanel>()).FirstOrDefault(c => c != null);
        // A flag without a texture shows as "-". Unlike the settings lookup above, the language
        // panel is found even when it is inactive.
        if (languages != null) s.AppendLine("language flags: " + string.Join(", ", languages.flags.Select(f => f.GetComponent<GUITexture>().texture?.name ?? "-")));
        GameObject flag = GameObject.Find("MainLanguageFlag");
        if (flag != null) s.AppendLine("main flag: " + flag.GetComponent<GUITexture>().texture.name);
        // Only BuildPlayer gives the main camera an OrbitCamera. This section, with its lookups of
        // _WorldManager, the "Water" tag and the active terrain, therefore appears only in the
        // world.
        OrbitCamera orbit = Camera.main != null ? Camera.main.GetComponent<OrbitCamera>() : null;
        if (orbit != null)
        {
            // The three volumes printed below are, in order, the ambience, the secondary ambience
            // and the first effect sound, the water sound built in BuildWorld.
            WorldManager wm = GameObject.Find("_WorldManager").GetComponent<WorldManager>();
            s.AppendLine("camera: quality " + QualitySettings.GetQualityLevel() + ", effects " + (orbit.GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>().enabled ? "on" : "off")
                + ", turn speed " + orbit.turnSpeed + ", far plane " + Camera.main.farClipPlane + ", fog " + RenderSettings.fog
                + ", water " + GameObject.FindWithTag("Water").GetComponent<UnityStandardAssets.Water.Water>().waterMode + ", grass " + Terrain.activeTerrain.detailObjectDensity
                + ", volumes " + wm.AmbienceSound.volume + " / " + wm.SecondaryAmbienceSound.volume + " / " + wm.EffectSounds[0].volume);
        }
        foreach (GameObject o in Host.AllObjects.Where(g => g.activeInHierarchy))
        {
            GUIText t = o.GetComponent<GUIText>();
            // GUIText positions are screen fractions, so an x outside 0 to 1 is off screen. A text
            // is also left out when it is disabled, nearly transparent (alpha at most 0.05) or has
            // no text.
            bool onScreen = o.transform.position.x >= 0 && o.transform.position.x <= 1;
            if (t == null || !t.enabled || !onScreen || t.color.a <= 0.05f || string.IsNullOrEmpty(t.text)) continue;
            // A colour other than opaque white (chat lines, fading texts) and a chat line's height are shown too.
            string look = (t.color.ToString() != Color.white.ToString() ? " " + t.color : "") + (o.GetComponent<ChatTextLine>() != null ? " at y " + o.transform.position.y.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) : "");
            s.AppendLine("  " + o.name + ": " + t.text + look);
        }
        // The HUD's stat and skill bars, as the share of their full length.
        string[] bars = Host.AllObjects.Where(g => g.activeInHierarchy && g.name.StartsWith("ProgressBarPlayerStat"))
            .Select(g => g.name.Substring(21) + " " + (g.transform.localScale.x / 0.0101311f).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)).ToArray();
        // Substring(21) above cuts the 21-character "ProgressBarPlayerStat" prefix. A bar named
        // ProgressBarPlayerStatHealth is listed as "Health", and a skill bar as its skill name
        // followed by "Level".
        if (bars.Length > 0) s.AppendLine("bars: " + string.Join(", ", bars));
        GameObject player = GameObject.FindWithTag("Player");
        // Player details need both the tagged player and CurrentGame.instance, so they are printed
        // only in the world.
        if (player != null && CurrentGame.instance != null)
        {
            // The model is reported as male when an object named MaleCharacter is found, and
            // female otherwise. "On fire" is added when either fire child is found.
            s.AppendLine("player at " + player.transform.position + ", heading " + Mathf.Round(player.transform.eulerAngles.y) + ", model " + (GameObject.Find("MaleCharacter") != null ? "male" : "female") + (GameObject.Find("FireMale") != null || GameObject.Find("FireFemale") != null ? ", on fire" : ""));
            foreach (GameObject o in Host.AllObjects.Where(g => g.activeInHierarchy && g.GetComponent<BloodFader>() != null))
                s.AppendLine("blood overlay, alpha " + o.GetComponentInChildren<GUITexture>().color.a.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
            if (WeaponController.instance != null && WeaponController.instance.CurrentItem != null)
                s.AppendLine("held: " + WeaponController.instance.CurrentItem.ItemName + ", view " + Camera.main.fieldOfView + (WeaponController.instance.crosshairObject.activeSelf ? ", crosshair shown" : ""));
            // The first eight items of inventory 0 are the hotbar, matching the eight
            // ConstantInventory cells built in BuildHud. Health is shown only for degradable
            // items.
            s.AppendLine("hotbar: " + string.Join(", ", InventoryItemFunctions.GetInventoryItems(0).Take(8).Select(i => i.ItemName + " x" + i.ItemAmount + (i.ItemDegradable ? " (health " + i.CurrentHealth + ")" : ""))));
            firearrows.FPSArrowLauncher bow = Camera.main.GetComponent<firearrows.FPSArrowLauncher>();
            if (bow != null && bow.Shots.Count > 0) s.AppendLine("arrows: " + string.Join("; ", bow.Shots));
            // ShowWorld looks up PlayerHitCollider and CameraTarget without null checks, and only
            // BuildPlayer makes them.
            ShowWorld(s, player);
        }
        // The sound and device-call histories are printed only when they are not empty. Analytics
        // screens are printed whenever the instance exists, and immersive mode is printed every
        // time.
        if (AudioSource.History.Count > 0) s.AppendLine("sounds: " + string.Join(", ", AudioSource.History));
        if (GoogleAnalytics.instance != null) s.AppendLine("analytics: " + string.Join(", ", GoogleAnalytics.instance.Screens));
        if (AndroidJavaClass.Calls.Count > 0) s.AppendLine("device calls: " + string.Join(", ", AndroidJavaClass.Calls));
        s.AppendLine("immersive mode: " + ImmersiveModeUnityPlugin.ImmersiveModeEnabled);
        return s.ToString();
    }

    // What the player is next to, the deploy preview, placed objects and mobs.
    static void ShowWorld(StringBuilder s, GameObject player)
    {
        // The hit collider is a trigger 1.5 ahead of the player. The object it currently touches
        // is reported, and marked highlighted when its first child renderer's material colour
        // equals the item's HighlightColor.
        GameObject near = GameObject.Find("PlayerHitCollider").GetComponent<PlayerHitColliderInteractionController>().currentCollidingObject;
        if (near != null)
        {
            Renderer r = near.GetComponentInChildren<Renderer>();
            s.AppendLine("near: " + near.name + (r != null && near.GetComponent<InworldItem>() != null && r.material.color.Equals(near.GetComponent<InworldItem>().HighlightColor) ? " (highlighted)" : ""));
        }
        GameObject preview = WeaponController.instance == null ? null : WeaponController.instance.CurrentDeployingObject;
        if (preview != null)
            s.AppendLine("deploy preview at " + preview.transform.position + (preview.GetComponent<Renderer>().material.color.Equals(Color.red) ? ", red" : ""));
        // Only DeploySaving components with a positive DeployID are listed as placed.
        foreach (DeploySaving d in Host.AllObjects.Select(o => o.GetComponent<DeploySaving>()).Where(d => d != null && d.DeployID > 0))
            s.AppendLine("placed: " + d.name + " at " + d.transform.position + ", deploy " + d.DeployID);
        // Each mob line expects MobHealth and Animation on the same object as MobBrain, as
        // BuildThings sets up the hound.
        foreach (MobBrain mob in Host.AllObjects.Select(o => o.GetComponent<MobBrain>()).Where(b => b != null))
            s.AppendLine(mob.name + " at " + mob.transform.position + ": " + mob.CurrentState + ", health " + mob.GetComponent<MobHealth>().CurrentHealth
                + ", clips " + string.Join(" ", mob.GetComponent<Animation>().Played));
        if (player.GetComponent<CharController>().IsSwimming) s.AppendLine("swimming");
        // An ObjectHider whose object sits below y -500 is counted as hidden.
        foreach (ObjectHider h in Host.AllObjects.Select(o => o.GetComponent<ObjectHider>()).Where(h => h != null && h.transform.position.y < -500))
            s.AppendLine("hidden: " + h.name);
        string[] effects = Host.AllObjects.Where(o => o.GetComponent<ImpactEffectDeath>() != null).Select(o => o.name).ToArray();
        if (effects.Length > 0) s.AppendLine("effects: " + string.Join(", ", effects));
        s.AppendLine("camera target at " + GameObject.Find("CameraTarget").transform.position);
    }

    // ---- prefabs ----

    static void RegisterPrefabs()
    {
        // Chat line and status texts
        GameObject chat = Make("ChatText");
        // The chat line prefab carries an empty GUIText and a ChatTextLine. Show prints a text's
        // height when it has that component.
        chat.AddComponent<GUIText>();
        chat.AddComponent<ChatTextLine>();
        Prefab("Prefabs/UI/Chat/ChatText", chat);

        // Each status prefab is a tagged root with its text child at the same screen point. The
        // warning panel is at 0.8 and the information text just below, at 0.7.
        GameObject status = Make("StatusPanel", null, "StatusWarning", 0.5f, 0.8f);
        Text("StatusPanelText", status, "", 0.5f, 0.8f);
        Prefab("StatusPanel", status);
        GameObject info = Make("InfoText", null, "StatusInformation", 0.5f, 0.7f);
        Text("InfoTextText", info, "", 0.5f, 0.7f);
        Prefab("InfoText", info);

        GameObject blood = Make("BloodHitOverlay");
        // The overlay image is 1280 by 720, centred on the middle of the screen. Show reads the
        // alpha of the first GUITexture under a BloodFader.
        Texture("BloodHitOverlayImage", blood, 0.5f, 0.5f, "Images/GUI/BloodOverlay", 1280, 720);
        blood.AddComponent<BloodFader>();
        Prefab("Prefabs/UI/BloodHitOverlay", blood);

        // Each effect name is both the object's name and the end of its Resources path. Show lists
        // every object carrying ImpactEffectDeath under "effects".
        foreach (string impact in new[] { "impactFlesh", "impactStone", "impactWood" })
        {
            GameObject e = Make(impact);
            e.AddComponent<ParticleSystem>();
            e.AddComponent<ImpactEffectDeath>();
            Prefab("Prefabs/ImpactEffects/" + impact, e);
        }
    }

    // ---- shared by both scenes ----

    static MainMenuManager BuildCommon()
    {
        // Every build of either scene registers the prefabs again, each time with new objects.
        RegisterPrefabs();
        Make("CurrentGame").AddComponent<CurrentGame>();
        Make("GameMemory").AddComponent<GameMemory>();
        Make("Languages").AddComponent<Languages>();
        Make("GoogleAnalytics").AddComponent<GoogleAnalytics>();
        Make("_SettingsManager").AddComponent<SettingsManager>();

        // BuildPlayer later finds this camera by its MainCamera tag, so it must exist before the
        // world parts are built.
        GameObject camera = Make("Main Camera", null, "MainCamera");
        camera.AddComponent<Camera>();

        GameObject manager = Make("_Manager");
        MainMenuManager m = manager.AddComponent<MainMenuManager>();
        m.configIconTexture = Art("Images/GUI/ConfigIcon");
        m.backIconTexture = Art("Images/GUI/BackIcon");
        // BuildWindows registers the manager's GameObject fields as prefabs, so only fields filled
        // before this call are registered. PcController, CrosshairObject and the Android objects,
        // set later, are not.
        BuildWindows(m);

        GameObject top = Make("TopBarPanel", null, null, 0.5f, 0.95f);
        top.AddComponent<TopPanelEffect>();
        top.AddComponent<MainMenuTopBarPrefab>();
        Text("TopBarEnergyText", top, "", 0.5f, 0.95f);
        // The config icon shares the config button's screen point, giving the button its visible
        // image.
        Texture("ConfigBackIcon", null, 0.95f, 0.95f, "Images/GUI/ConfigIcon");
        // The button toggles the "Config" window. Show reports this field as the top-right button.
        Button<ButtonActionToggleWindowPanel>("Button_Config_Window", null, 0.95f, 0.95f).window = "Config";

        GameObject pc = Make("PcController");
        // The field is filled before the component is added. BuildHud later fetches the
        // PcController through this field, so BuildCommon must run before BuildHud.
        m.PcController = pc;
        pc.AddComponent<PcController>();
        return m;
    }

    static GameObject Window(string name, string tag = null)
    {
        // The window's root sits at the origin, with a 600 by 400 background centred on screen and
        // the window's own name as its title at 0.8.
        GameObject w = Make(name, null, tag);
        w.AddComponent<WindowSlider>();
        w.AddComponent<WindowOpenEffect>();
        Texture(name + "Background", w, 0.5f, 0.5f, "Images/GUI/WindowBackground", 600, 400);
        Text(name + "Title", w, name, 0.5f, 0.8f);
        return w;
    }

    static GameObject Panel(string name, string tag = null)
    {
        GameObject p = Make(name, null, tag);
        // Panels slide horizontally. The title sits 0.4 above the panel's origin.
        p.AddComponent<PanelSlider>().panelSlideDirection = PanelSlider.HorizVertical.Horizontal;
        Text(name + "Title", p, name, 0f, 0.4f);
        return p;
    }

    static void BuildWindows(MainMenuManager m)
    {
        // Each field gets its own object. Its name, taken from Window or Panel, also forms the
        // path it is registered under, e.g. "Prefabs/UI/ShopWindow".
        m.ConfigWindowPrefab = ConfigWindow();
        m.LanguagePanelPrefab = LanguageWindow();
        m.ShopWindowPrefab = Window("ShopWindow");
        m.StatsWindowPrefab = Window("StatsWindow");
        m.TaskWindowPrefab = Window("TaskWindow");
        m.ContactPrefab = Window("ContactWindow");
        m.UpdatesScreenPrefab = Window("UpdatesWindow");
        m.ConfirmGameExitPrefab = Window("ConfirmGameExitWindow");
        m.InGameMainMenuPrefab = Window("InGameMainMenu");
        m.InGameMainMenuPrefab.AddComponent<InGameMainMenuPrefab>();
        m.InGameMainMenuFreePrefab = Window("InGameMainMenuFree");
        m.InGameMainMenuFreePrefab.AddComponent<InGameMainMenuPrefab>();
        m.DeathScreenPrefab = Window("DeathWindow");
        m.EquipPanelPrefab = Panel("EquipPanel");
        m.StartSinglePlayerPrefab = SinglePlayerWindow();
        m.CreateNewSinglePlayerPrefab = Window("CreateNewSinglePlayerWindow");
        m.GenderSelectPanel = Window("GenderSelectPanel");
        // The two gender buttons sit left and right of the middle. Their names contain a space
        // before the gender.
        Texture("GenderButton male", m.GenderSelectPanel, 0.4f, 0.5f);
        Texture("GenderButton female", m.GenderSelectPanel, 0.6f, 0.5f);

        m.InventoryPanelPrefab = Panel("InventoryPanel", "InventoryPanel");
        m.InventoryPanelPrefab.AddComponent<PlayerInventoryPrefab>().InventoryCells = Cells(m.InventoryPanelPrefab, "InventoryCell");
        m.ItemInventoryPanelPrefab = Panel("ItemInventoryPanel", "ItemInventoryPanel");
        m.ItemInventoryPanelPrefab.AddComponent<ItemInventoryPrefab>().InventoryCells = Cells(m.ItemInventoryPanelPrefab, "ItemInventoryCell");
        m.ItemDetailsPrefabLeft = ItemDetails("ItemDetailsInventoryLeft");
        m.ItemDetailsPrefabRight = ItemDetails("ItemDetailsInventoryRight");
        m.ItemInventoryItemDetailsPrefab = ItemDetails("ItemDetailsInventoryLoot");
        m.CraftingItemDetailsPrefab = ItemDetails("ItemDetailsCraft");

        m.CraftingPanelPrefab = Panel("CraftingPanel", "CraftingPanel");
        // Three recipe cells run down the panel at y 0.2, 0.1 and 0.0 from its origin.
        m.CraftingPanelPrefab.AddComponent<CraftingMainPanelPrefab>().RecipeCells = Enumerable.Range(0, 3).Select(i => Cell("RecipeCell " + i, m.CraftingPanelPrefab, -0.1f, 0.2f - 0.1f * i)).ToArray();
        // Placed from the panel's origin: a right panel slides in to (0.75, 0.42).
        for (int i = 0; i < 3; i++)
            Texture("CraftTab " + i, m.CraftingPanelPrefab, -0.1f + 0.1f * i, 0.33f).AddComponent<CraftingMainPanelTabEffect>();
        m.SmithingPanelPrefab = Panel("SmithingPanel");
        // The smithing details panel carries its tag and a quantity text starting at "1". Decrease
        // sits at -0.05 and Increase at +0.05 on the same row.
        m.SmithingItemDetailsPrefab = Panel("SmithingItemDetailsPanel", "SmithingItemDetailsPanel");
        m.SmithingItemDetailsPrefab.AddComponent<SmithingItemDetailsPrefab>();
        Text("SmithingQuantityText", m.SmithingItemDetailsPrefab, "1", 0f, 0.1f);
        foreach (string change in new[] { "Decrease", "Increase" })
        {
            SmithingItemDetailsChangeQuantity button = Texture("SmithingQuantity" + change, m.SmithingItemDetailsPrefab, change == "Decrease" ? -0.05f : 0.05f, 0.1f).AddComponent<SmithingItemDetailsChangeQuantity>();
            // Each quantity button gets a normal and a hover texture, both named after its change.
            button.texture = Art("Images/GUI/Quantity" + change);
            button.hoverTexture = Art("Images/GUI/Quantity" + change + "Hover");
        }

        m.ConfirmDropItemPrefab = Window("ConfirmDropItemWindow");
        foreach (bool yes in new[] { true, false })
        {
            // Yes sits left at 0.4 and No right at 0.6. Both share the ConfirmDropButton tag, so
            // only YesOrNo tells them apart.
            GameObject answer = Texture(yes ? "ConfirmDropYes" : "ConfirmDropNo", m.ConfirmDropItemPrefab, yes ? 0.4f : 0.6f, 0.4f);
            answer.tag = "ConfirmDropButton";
            answer.AddComponent<ConfirmDropButton>().YesOrNo = yes;
        }
        // The windows and panels are prefabs: out of the scene until the manager copies one.
        foreach (System.Reflection.FieldInfo f in typeof(MainMenuManager).GetFields())
        {
            GameObject prefab = f.GetValue(m) as GameObject;
            if (prefab != null) Prefab("Prefabs/UI/" + prefab.name, prefab);
        }
    }

    // Around the panel's origin, which PanelSlider moves to its open place on either side.
    static GameObject[] Cells(GameObject panel, string name)
    {
        // Lays out eight cells a row, stepping 0.05 right and 0.07 down. Cell 9 is column 1 of row
        // 1, at (-0.15, 0.18) from the panel's origin. The number of cells comes from
        // InventoryItemFunctions.InventoryCellCount.
        return Enumerable.Range(0, InventoryItemFunctions.InventoryCellCount).Select(i => Cell(name + " " + i, panel, -0.2f + 0.05f * (i % 8), 0.25f - 0.07f * (i / 8))).ToArray();
    }

    static GameObject ItemDetails(string name)
    {
        GameObject p = Panel(name);
        ItemDetailsPrefab details = p.AddComponent<ItemDetailsPrefab>();
        // Laid out around the panel's origin, which PanelSlider moves to its open place on either side.
        Texture("ItemDetailsImageIcon", p, 0, 0.3f, "Images/GUI/Transparent", 64, 64);
        Text("ItemDetailsNameText", p, "", -0.05f, 0.2f);
        Text("ItemDetailsDescriptionText", p, "", -0.05f, 0.15f);
        Text("ItemDetailsAmountText", p, "", 0.1f, 0.2f);
        // Five rows of effect texts step down 0.03 from 0.1, with the positive effects on the left
        // and the negative ones on the right.
        for (int i = 0; i < 5; i++)
        {
            Text("PositiveEffectItemText " + i, p, "", -0.05f, 0.1f - 0.03f * i);
            Text("NegativeEffectItemText " + i, p, "", 0.1f, 0.1f - 0.03f * i);
        }
        // The health bar is an empty holder with the bar texture as its child, so the holder can
        // be shown or hidden as one.
        details.ThisHealthBar = Make("ItemDetailsHealthBar", p);
        Texture("CellHealthBARItemDetails", details.ThisHealthBar, 0, -0.1f, "Images/GUI/ProgressBar", 100, 8);
        details.ThisWornIcon = Texture("ItemDetailsWornIcon", p, 0.1f, 0.3f, "Images/GUI/Transparent");
        details.transparentTexture = Art("Images/GUI/Transparent");
        // The two usage buttons, each with a label child, start inactive.
        details.UsageButtons = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            details.UsageButtons[i] = Texture("Button " + i, p, -0.05f + 0.1f * i, -0.2f);
            Text("Button " + i + " Label", details.UsageButtons[i], "", -0.05f + 0.1f * i, -0.2f);
            details.UsageButtons[i].SetActive(false);
        }
        return p;
    }

    static GameObject SinglePlayerWindow()
    {
        // The window is tagged SinglePlayerPanel. Its three save slots sit at y 0.7, 0.6 and 0.5,
        // each with a label slightly to the left.
        GameObject w = Window("StartSinglePlayerWindow", "SinglePlayerPanel");
        w.AddComponent<StartSinglePlayerWindowPrefab>();
        for (int i = 0; i < 3; i++)
        {
            GameObject slot = Texture("SaveSlot " + i, w, 0.5f, 0.7f - 0.1f * i, "Images/GUI/Button", 300, 48);
            Text("SaveSlot " + i + " Label", slot, "", 0.45f, 0.7f - 0.1f * i);
        }
        Text("StartButtonLabel", Texture("StartButton", w, 0.4f, 0.3f), "Start", 0.4f, 0.3f);
        Text("DeleteButtonLabel", Texture("DeleteButton", w, 0.6f, 0.3f), "Delete", 0.6f, 0.3f);
        // The delete question is a child object that holds the question text and its Yes and No
        // buttons, at 0.45 and 0.55.
        GameObject question = Make("SureDeleteQuestion", w);
        Text("SureDeleteQuestionText", question, "Delete this save?", 0.5f, 0.45f);
        foreach (bool yes in new[] { true, false })
            Texture(yes ? "SureDeleteYes" : "SureDeleteNo", question, yes ? 0.45f : 0.55f, 0.4f).AddComponent<SureDeleteButton>().YesOrNo = yes;
        return w;
    }

    static GameObject ConfigWindow()
    {
        GameObject w = Window("ConfigWindow");
        SettingsPanelPrefab settings = w.AddComponent<SettingsPanelPrefab>();
        settings.ActiveTabButtonImage = Art("Images/GUI/TabActive");
        settings.InactiveTabButtonImage = Art("Images/GUI/TabInactive");
        GameObject graphics = Make("ConfigGraphicsPage", w);
        GameObject controls = Make("ConfigControlsPage", w);
        // Tab contents and tab buttons are parallel arrays: index 0 is the graphics page and index
        // 1 the controls page.
        settings.TabContents = new[] { graphics, controls };
        settings.TabObjects = new[] { Texture("ConfigTab 0", w, 0.3f, 0.75f), Texture("ConfigTab 1", w, 0.45f, 0.75f) };

        // Each setting group gets one row of checkboxes at its own height: quality 0.65, grass
        // 0.55, fog 0.45 and water 0.35.
        graphics.AddComponent<GraphicsQuality>().Checkboxes = Checkboxes(graphics, "Quality", 0.65f, "Low", "Medium", "High");
        GameObject grass = Make("GrassSetting", graphics);
        grass.AddComponent<GrassDensity>().Checkboxes = Checkboxes(grass, "Grass", 0.55f, "None", "Low", "Medium", "High");
        GameObject fog = Make("FogSetting", graphics);
        fog.AddComponent<FogSetting>().Checkboxes = Checkboxes(fog, "Fog", 0.45f, "Off", "On");
        GameObject water = Make("WaterSetting", graphics);
        water.AddComponent<WaterSetting>().Checkboxes = Checkboxes(water, "Water", 0.35f, "Low", "High");

        SliderKnob aim = Texture("Knob_AimSensitivity", controls, 0.5f, 0.65f, "Images/GUI/Knob", 24, 24).AddComponent<SliderKnob>();
        // The aim knob may be dragged between 0.25 and 0.75 of the screen width. The five knobs
        // below get the narrower range 0.34 to 0.71.
        aim.MinDragX = 0.25f;
        aim.MaxDragX = 0.75f;
        string[] knobs = { "DrawDistance", "CameraSensitivity", "AmbienceVolume", "SecondaryAmbienceVolume", "SFXVolume" };
        for (int i = 0; i < knobs.Length; i++)
        {
            // Knobs step down 0.08 each: DrawDistance at 0.55, then 0.47, 0.39 and 0.31, and
            // SFXVolume at 0.23.
            SliderKnobDraw knob = Texture("Knob_" + knobs[i], controls, 0.5f, 0.55f - 0.08f * i, "Images/GUI/Knob", 24, 24).AddComponent<SliderKnobDraw>();
            knob.MinDragX = 0.34f;
            knob.MaxDragX = 0.71f;
        }
        // The controls page starts inactive, so the window opens on the graphics page.
        controls.SetActive(false);
        return w;
    }

    static GameObject[] Checkboxes(GameObject group, string label, float y, params string[] settings)
    {
        GameObject[] boxes = new GameObject[settings.Length];
        for (int i = 0; i < settings.Length; i++)
        {
            // Boxes run right from 0.3 in steps of 0.1. The name joins the label, "Checkbox" and
            // the setting, e.g. "FogCheckboxOn".
            GameObject box = Texture(label + "Checkbox" + settings[i], group, 0.3f + 0.1f * i, y, "Images/GUI/Checkbox", 24, 24);
            box.AddComponent<SettingCheckbox>().thisSetting = settings[i];
            // The tick must be a child named exactly "Tick", because Show finds it with FindChild
            // to tell which boxes are ticked.
            Texture("Tick", box, 0.3f + 0.1f * i, y, "Images/GUI/Tick", 24, 24);
            boxes[i] = box;
        }
        return boxes;
    }

    static GameObject LanguageWindow()
    {
        GameObject w = Window("LanguagePanel");
        LanguagePanel p = w.AddComponent<LanguagePanel>();
        string[] names = { "English", "French", "German", "Italian", "Japanese", "Polish", "Portuguese", "Russian", "Spanish", "Dutch", "Turkish", "Korean", "Romanian" };
        foreach (string n in names)
            typeof(LanguagePanel).GetField(n + "Flag").SetValue(p, Art("Images/Flags/" + n));
        p.flags = new GameObject[names.Length];
        // Seven flags fill a row: flag 8 is column 1 of row 1, at (0.3, 0.45). The thirteen flags
        // fill seven and then six.
        for (int i = 0; i < names.Length; i++)
            p.flags[i] = Texture("Flag " + i, w, 0.2f + 0.1f * (i % 7), 0.6f - 0.15f * (i / 7), "Images/GUI/Transparent", 48, 32);
        return w;
    }

    // ---- the main menu ----

    static void BuildMenu()
    {
        MainMenuManager m = BuildCommon();
        GameObject menus = Make("MainMenus");
        MainMenuSlider slider = menus.AddComponent<MainMenuSlider>();
        slider.FreeMenuObject = Make("FreeMenu", menus);
        slider.PaidMenuObject = Make("PaidMenu", menus);
        foreach (GameObject menu in new[] { slider.FreeMenuObject, slider.PaidMenuObject })
        {
            // "FreeMenu" becomes "Free" and "PaidMenu" becomes "Paid", so each menu's buttons get
            // their own names, e.g. Button_Language_Paid.
            string kind = menu.name.Replace("Menu", "");
            Button<ButtonActionToggleWindowPanel>("Button_SinglePlayer_" + kind, menu, 0.2f, 0.6f, "Single player").window = "StartSinglePlayer";
            Button<ButtonActionToggleWindowPanel>("Button_Language_" + kind, menu, 0.2f, 0.5f, "Language").window = "Language";
        }
        Texture("Logo", null, 0.5f, 0.8f, "Images/GUI/Logo", 256, 128);
        // The main flag starts on the English image and carries the LanguageSelector.
        Texture("MainLanguageFlag", null, 0.05f, 0.95f, "Images/Flags/English", 48, 32).AddComponent<LanguageSelector>();
    }

    // ---- the world ----

    static readonly string[] Stats = { "Health", "Hunger", "Thirst", "Stamina", "Temperature", "Radiation" };

    static void BuildWorld()
    {
        MainMenuManager m = BuildCommon();
        Make("_GameManager").AddComponent<GameManager>();
        Make("GameController").AddComponent<GameController>();
        GameObject sound = Make("SoundManager");
        sound.AddComponent<AudioSource>();
        sound.AddComponent<SoundManager>();
        Make("ImmersiveModeUnityPlugin").AddComponent<ImmersiveModeUnityPlugin>();
        // This loader's DeploySaving is the one flagged to load saved deploys. The placed prefabs
        // get theirs without the flag.
        Make("_DeployLoader").AddComponent<DeploySaving>().LoadsSavedDeploys = true;

        GameObject world = Make("_WorldManager");
        WorldManager wm = world.AddComponent<WorldManager>();
        // The three sources are created in the order Show prints their volumes.
        wm.AmbienceSound = Make("AmbienceSound", world).AddComponent<AudioSource>();
        wm.SecondaryAmbienceSound = Make("SecondaryAmbienceSound", world).AddComponent<AudioSource>();
        wm.EffectSounds = new[] { Make("WaterSound", world).AddComponent<AudioSource>() };

        // The box is built at y -0.5, and the next line moves it to y 0. Its scale spreads it 2000
        // by 2000 around x 100, z 100.
        GameObject land = Box("Landscape", null, null, new Vector3(100, -0.5f, 100), new Vector3(2000, 1, 2000));
        land.transform.position = new Vector3(100, 0, 100);
        land.AddComponent<Terrain>();
        // Noon in the world; the radiated world (level 4), which the game makes cold from the start, is at night.
        Make("Sky Dome").AddComponent<TOD_Sky>().Cycle.Hour = Application.loadedLevel == 4 ? 0 : 12;

        GameObject spawns = Make("SpawnPoints");
        SpawningManager spawning = spawns.AddComponent<SpawningManager>();
        // Five spawn points sit half a unit apart along x, from 100 to 102, at z 100.
        spawning.SpawnPoints = Enumerable.Range(0, 5).Select(i => Make("SpawnPoint " + i, spawns, null, 100 + 0.5f * i, 0, 100).transform).ToArray();

        BuildPlayer(m);
        BuildHud(m);
        BuildThings();
    }

    static void BuildPlayer(MainMenuManager m)
    {
        // Built away from the spawn points: SpawningManager puts the player in place.
        GameObject player = Box("Player", null, "Player", Vector3.zero, new Vector3(1, 2, 1));
        // The player and its hit collider both go on layer 2.
        player.layer = 2;
        CharController controller = player.AddComponent<CharController>();
        controller.anim = player.AddComponent<Animator>();
        // A 2 by 2 by 2 trigger, 1.5 ahead of the player's origin, becomes the player's child.
        GameObject hit = Box("PlayerHitCollider", player, null, new Vector3(0, 0, 1.5f), new Vector3(2, 2, 2), true);
        hit.layer = 2;
        hit.AddComponent<PlayerHitColliderInteractionController>();
        GameObject holder = Make("WeaponHolder", player, null, 0, 1, 0);
        holder.AddComponent<WeaponHolder>().ArrowHolder = Make("ArrowHolder", holder);
        Make("WORN_Longbow", holder).AddComponent<Animation>();
        // The arrow holder and the longbow are built active and then hidden. The longbow is found
        // again by name through FindChild.
        holder.GetComponent<WeaponHolder>().ArrowHolder.SetActive(false);
        holder.transform.FindChild("WORN_Longbow").gameObject.SetActive(false);

        GameObject manager = Make("_PlayerManager");
        Player stats = manager.AddComponent<Player>();
        stats.MaleCharacterObject = Make("MaleCharacter", player);
        stats.FemaleCharacterObject = Make("FemaleCharacter", player);
        PlayerFire fire = manager.AddComponent<PlayerFire>();
        // Each fire object is a child of its character model, and both models start inactive, so
        // neither fire nor model shows until activated.
        fire.FireObjectM = Make("FireMale", stats.MaleCharacterObject);
        fire.FireObjectF = Make("FireFemale", stats.FemaleCharacterObject);
        stats.MaleCharacterObject.SetActive(false);
        stats.FemaleCharacterObject.SetActive(false);

        GameObject camera = GameObject.FindWithTag("MainCamera");
        // The camera starts at (100, 1.5, 94), six units behind the first spawn point.
        camera.transform.position = new Vector3(100, 1.5f, 94);
        camera.AddComponent<OrbitCamera>();
        camera.AddComponent<thirdPersonCamera>();
        camera.AddComponent<UnityStandardAssets.ImageEffects.Antialiasing>();
        camera.AddComponent<UnityStandardAssets.ImageEffects.SunShafts>();
        camera.AddComponent<UnityStandardAssets.ImageEffects.BloomOptimized>();
        camera.AddComponent<firearrows.FPSArrowLauncher>();
        WeaponController weapons = camera.AddComponent<WeaponController>();
        foreach (string clip in new[] { "Swoosh", "WoodHit", "FleshHit", "StoneHit", "Deploy" })
            typeof(WeaponController).GetField(clip + "Sound").SetValue(weapons, Resources.Load("Sounds/Weapons/" + clip, typeof(AudioClip)));
        // The manager and the weapon controller share one crosshair object, which starts hidden.
        m.CrosshairObject = Texture("Crosshair", null, 0.5f, 0.5f, "Images/GUI/Crosshair", 16, 16);
        weapons.crosshairObject = m.CrosshairObject;
        weapons.CompassUIObject = Texture("CompassUI", null, 0.9f, 0.1f, "Images/GUI/Compass");
        m.CrosshairObject.SetActive(false);

        GameObject target = Make("CameraTarget", null, null, 100, 2.8f, 99.3f);
        // The camera target starts at (100, 2.8, 99.3) and is given the player's transform to
        // follow.
        target.AddComponent<CameraFocus>().CameraFocusPos = player.transform;
    }

    static void BuildHud(MainMenuManager m)
    {
        GameObject ui = Make("_UI");
        GameObject top = Make("TopStatBar", ui);
        top.AddComponent<TopPanelEffect>();
        GameObject stats = Make("PlayerStatUI", top);
        for (int i = 0; i < Stats.Length; i++)
        {
            // Stat bars stack 0.04 apart from 0.9 in the order of Stats: Health at 0.9, Hunger at
            // 0.86, down to Radiation at 0.7.
            Texture("ProgressBarPlayerStat" + Stats[i], stats, 0.1f, 0.9f - 0.04f * i, "Images/GUI/ProgressBar", 100, 8);
            Text("PlayerStatText" + Stats[i], stats, "", 0.02f, 0.9f - 0.04f * i);
        }
        GameObject levels = Make("PlayerLevelUI", ui);
        levels.AddComponent<TopPanelEffect>();
        string[] skills = PlayerLevelFunctions.GetPlayerLevelNames();
        for (int i = 0; i < skills.Length; i++)
        {
            // Skill bar names keep the "ProgressBarPlayerStat" prefix, so Show lists them with the
            // stat bars.
            Texture("ProgressBarPlayerStat" + skills[i] + "Level", levels, 0.9f, 0.9f - 0.04f * i, "Images/GUI/ProgressBar", 100, 8);
            Text("PlayerStatText" + skills[i] + "Level", levels, "", 0.8f, 0.9f - 0.04f * i);
            Text("PlayerStatText" + skills[i] + "AddedExp", levels, "", 0.97f, 0.9f - 0.04f * i).AddComponent<FadeTextLine>();
        }
        Button<ButtonActionToggleLevelPanel>("ButtonMinimizeLevels", ui, 0.9f, 0.95f);
        // The back button (as the phone's): steps back, or with nothing open opens the in-game main menu.
        Button<ButtonActionToggleWindowPanel>("Button_Back", ui, 0.05f, 0.95f).window = "Back";
        Make("ChatPanel", ui).AddComponent<ChatPanelPrefab>();
        Text("GameCrafting", ui, "", 0.5f, 0.3f).AddComponent<GameCraftingWidget>();

        GameObject bottom = Make("BottomBar", ui);
        bottom.AddComponent<TopPanelEffect>();
        GameObject hotbar = Make("ConstantInventory", bottom);
        ConstantInventoryPrefab cells = hotbar.AddComponent<ConstantInventoryPrefab>();
        // Eight hotbar cells run along the bottom from x 0.3 to 0.65.
        cells.Cells = Enumerable.Range(0, 8).Select(i => Cell("ConstantInventoryCell " + i, hotbar, 0.3f + 0.05f * i, 0.05f)).ToArray();
        PcController pc = m.PcController.GetComponent<PcController>();
        // Action buttons sit along the bottom at x 0.69 (run), 0.77 (jump), 0.85 (main) and 0.93
        // (secondary). Only Jump and Run get label text.
        pc.FirstAction = ActionButton("MainActionButton", "ActionButtonImage_", bottom, 0.85f, ControlPanelActionButton.ActionButtonType.Primary);
        pc.SecondaryAction = ActionButton("SecondaryActionButton", "SecondaryActionButtonImage_", bottom, 0.93f, ControlPanelActionButton.ActionButtonType.Secondary);
        pc.JumpAction = ActionButton("JumpActionButton", "JumpActionButtonImage_", bottom, 0.77f, ControlPanelActionButton.ActionButtonType.Jump);
        pc.RunAction = ActionButton("RunActionButton", "RunActionButtonImage_", bottom, 0.69f, ControlPanelActionButton.ActionButtonType.Run);
        pc.JumpAction.GetComponentInChildren<GUIText>().text = "Jump";
        pc.RunAction.GetComponentInChildren<GUIText>().text = "Run";

        GameObject enemy = Make("EnemyStatUI", ui);
        enemy.AddComponent<TopPanelEnemyEffect>();
        Texture("ProgressBarEnemyStatHealth", enemy, 0.5f, 0.9f, "Images/GUI/ProgressBar", 100, 8);
        Text("EnemyStatTextHealth", enemy, "", 0.45f, 0.9f);
        Make("ControlPanel", ui).AddComponent<TopPanelEffect>();
        // Find picks up the ControlPanel object made on the line above.
        Texture("Joystick", GameObject.Find("ControlPanel"), 0.1f, 0.15f, "Images/GUI/Joystick");
        m.AndroidController = Make("AndroidController", ui);
        m.AndroidAds = Make("AndroidAds", ui);
        // AndroidController is active only on Android. AndroidAds stays active everywhere.
        m.AndroidController.SetActive(Application.platform == RuntimePlatform.Android);
    }

    static GameObject Cell(string name, GameObject parent, float x, float y)
    {
        // A transparent 48 by 48 texture with an empty amount text on the same point.
        GameObject cell = Texture(name, parent, x, y, "Images/GUI/Transparent", 48, 48);
        Text(name + "Amount", cell, "", x, y);
        return cell;
    }

    static GameObject ActionButton(string name, string image, GameObject parent, float x, ControlPanelActionButton.ActionButtonType type)
    {
        GameObject button = Make(name, parent, null, x, 0.1f);
        // The image child takes the given prefix as its name and starts with the fist icon.
        Texture(image, button, x, 0.1f, "Images/GUI/FistActionIcon", 48, 48);
        Text(name + "Label", button, "", x, 0.05f);
        button.AddComponent<ControlPanelActionButton>().ButtonType = type;
        return button;
    }

    static GameObject Pickup(string itemName, float x, float z)
    {
        // Every pickup is a 1 by 1 by 1 trigger standing on the ground at y 0.5, tagged
        // Interactive. Its InworldItem name equals the object's name.
        GameObject o = Box(itemName, null, "Interactive", new Vector3(x, 0.5f, z), new Vector3(1, 1, 1), true);
        o.AddComponent<Renderer>();
        o.AddComponent<InworldItem>().ItemName = itemName;
        return o;
    }

    static void BuildThings()
    {
        // Ahead of the spawn points (walk "Vertical" 1) and behind them ("Vertical" -1): things to take.
        string[] ahead = { "Apple", "Apple", "Wheat", "Hound meat", "Longbow", "Arrow", "Arrow", "Arrow", "Cooked rabbit meat", "Carrot" };
        // Pickups ahead sit at z 106, 110 … 142. Those behind, on the next loop, sit at z 96, 92 …
        // 76.
        for (int i = 0; i < ahead.Length; i++) Pickup(ahead[i], 100, 106 + 4 * i);
        string[] behind = { "Radiation pill", "Potassium", "Potassium", "Iodine", "Iodine", "Foundation steps" };
        for (int i = 0; i < behind.Length; i++) Pickup(behind[i], 100, 96 - 4 * i);

        // To the left ("Horizontal" -1): a chest, a forge, a burning firepit and water.
        GameObject chest = Pickup("Wooden chest", 95.5f, 100);
        // The chest in the scene gets a fixed CrateID of 100.
        chest.AddComponent<Item_Crate>().CrateID = 100;
        GameObject forge = Pickup("Forge", 91, 100);
        // The forge and the firepit keep their Pickup setup but swap the Interactive tag for
        // "forge" and "fire".
        forge.tag = "forge";
        forge.AddComponent<Forge_Smelt>();
        GameObject fire = Pickup("Firepit", 87, 100);
        fire.tag = "fire";
        fire.AddComponent<Fire_Cook>();
        // The firepit's particles start playing at once, so it is already burning.
        fire.AddComponent<ParticleSystem>().Play();
        // In front of them (walk "Vertical" 1 there): what the firepit cooks and the forge smelts.
        Pickup("Bear meat", 87, 104);
        Pickup("Iron ore", 91, 104);
        // The water is a trigger 10 by 10 wide, 25 units left of the spawn points, with the Water
        // component Show reads its mode from.
        GameObject water = Box("Water", null, "Water", new Vector3(75, 0, 100), new Vector3(10, 2, 10), true);
        water.AddComponent<UnityStandardAssets.Water.Water>();
        water.AddComponent<InworldItem>().ItemName = "Water";
        water.AddComponent<SwimFloor>();
        // A solid foundation at (96, 1.5, 104) with BuildingDamageObject.
        GameObject foundation = Box("Foundation", null, "BuildingFoundation", new Vector3(96, 1.5f, 104), new Vector3(3, 1, 1));
        foundation.AddComponent<Renderer>();
        foundation.AddComponent<BuildingDamageObject>();

        // To the right (a quarter turn right, then ahead): a hatchet, a tree, a rock, and a hound further on.
        Pickup("Hatchet", 104, 99.5f);
        // The tree is solid, 8 high, centred at y 4 so it stands on the ground. Its ObjectHider is
        // what Show checks for hidden objects.
        GameObject tree = Box("Tree", null, "tree", new Vector3(108, 4, 100), new Vector3(3, 8, 1));
        tree.AddComponent<Tree>();
        tree.AddComponent<Renderer>();
        tree.AddComponent<ObjectHider>();
        Box("Rock", null, "rock", new Vector3(113, 0.5f, 100), new Vector3(1, 1, 1)).AddComponent<Rock>();
        // The hound is 35 units right of the spawn points. Its MobAnimator clip names are the ones
        // Show prints as played clips.
        GameObject hound = Box("Hound", null, "enemy", new Vector3(135, 1, 100), new Vector3(1, 2, 1));
        hound.AddComponent<Animation>();
        MobAnimator clips = hound.AddComponent<MobAnimator>();
        clips.IdleAnimations = new[] { "Idle" };
        clips.WalkingAnimation = "Walk";
        clips.RunningAnimation = "Run";
        clips.AttackingAnimations = new[] { "Bite", "Claw" };
        clips.DeathAnimation = "Death";
        hound.AddComponent<MobHealth>();
        hound.AddComponent<MobBrain>();
        hound.AddComponent<MobAttack>();

        // What the Foundation steps, the chest and the forge deploy as. A placed chest keeps its
        // cells under its deploy id; a placed forge smelts.
        Deployable("Foundation steps", new Vector3(2, 1, 2), "Interactive");
        // Deployable returns the placed prefab, so Item_Crate and Forge_Smelt go on the placed
        // objects, not on the previews.
        Deployable("Wooden chest", new Vector3(1, 1, 1), "Interactive").AddComponent<Item_Crate>();
        Deployable("Forge", new Vector3(1, 1, 1), "forge").AddComponent<Forge_Smelt>();
    }

    // A deployable item's preview and its placed prefab, whose collider comes on when it is placed.
    static GameObject Deployable(string itemName, Vector3 size, string tag)
    {
        // The preview is a trigger kept 4 units from the player, with the same size as the placed
        // object.
        GameObject preview = Box("Deployable_" + itemName, null, null, Vector3.zero, size, true);
        preview.AddComponent<Renderer>();
        preview.AddComponent<MeshFilter>();
        DeployableObject_Object previewer = preview.AddComponent<DeployableObject_Object>();
        previewer.DistanceFromPlayer = 4;
        previewer.TopBoundMultiplier = 1;
        Prefab("Prefabs/Deployables/Deployable_" + itemName, preview);
        GameObject placed = Box("Deployed_" + itemName, null, tag, Vector3.zero, size, true);
        placed.AddComponent<Renderer>();
        placed.AddComponent<InworldItem>().ItemName = itemName;
        placed.AddComponent<DeploySaving>();
        placed.AddComponent<ActivateInworldItem>();
        // The placed prefab starts with its collider disabled.
        placed.GetComponent<Collider>().enabled = false;
        return Prefab("Prefabs/Deployed/Deployed_" + itemName, placed);
    }
}
