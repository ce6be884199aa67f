/*
 * Drives the running game through scripted input and checks what the player sees and what gets
 * saved. Every test starts from Play.World() or Play.Fresh(), then moves the player with At or
 * Walk, presses keys and action buttons, and reads results back through Items, Chat, Labels,
 * GameMemory and on-screen text. The helpers share no state of their own. They reach the scene
 * through GameObject lookups and the static inventory, level and player functions, so the order of
 * calls within a test is what builds each situation.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Interaction, deploying, crafting and smithing, mobs, spawning and effects in the world.
public class WorldTests
{
    /// <summary>
    /// These are expression-bodied properties, so each access repeats the lookup; after Play.Load
    /// they find the newly loaded player, collider and manager rather than stale ones.
    /// </summary>
    static GameObject Player => GameObject.FindWithTag("Player");
    static PlayerHitColliderInteractionController Hit => GameObject.Find("PlayerHitCollider").GetComponent<PlayerHitColliderInteractionController>();
    static MainMenuManager Manager => GameObject.Find("_Manager").GetComponent<MainMenuManager>();

    /// <summary>
    /// Ground height is always 0, and one frame is run so that whatever reacts to the new position
    /// has updated before the caller asserts.
    /// </summary>
    static void At(float x, float z) { Player.transform.position = new Vector3(x, 0, z); Host.RunFrame(); }

    // The action buttons, as PcController presses them; interacting waits a second between uses.
    static void Press(string button) { Play.Seconds(1.1f); GameObject.Find(button).SendMessage("Action"); Host.RunFrame(); }

    /// <summary>
    /// The key is held for exactly one frame and released on the next, giving code that polls the
    /// key one press and one release.
    /// </summary>
    static void Key(KeyCode k) { Input.SetKey(k, true); Host.RunFrame(); Input.SetKey(k, false); Host.RunFrame(); }

    /// <summary>
    /// Each copy is added separately through AddItemToInventory, and Alpha1 is then pressed so the
    /// first cell is the selected one, which later Press calls act with.
    /// </summary>
    static void Give(string item, int amount = 1)
    {
        // Zero or negative amounts add nothing, but Alpha1 is still pressed.
        for (int i = 0; i < amount; i++) InventoryItemFunctions.AddItemToInventory(InventoryItemList.getItemClass(item));
        Key(KeyCode.Alpha1);
    }

    /// <summary>
    /// Only inventory 0 is read, and cells named "empty" are skipped, so an empty inventory yields
    /// "" and two apples in one cell read "Apple x2".
    /// </summary>
    static string Items() => string.Join(", ", InventoryItemFunctions.GetInventoryItems(0).Where(i => i.ItemName != "empty").Select(i => i.ItemName + " x" + i.ItemAmount));

    /// <summary>
    /// Joins the text of every ChatText object with "|", so asserting with Contains finds a message
    /// wherever it appears.
    /// </summary>
    static string Chat() => string.Join("|", Host.AllObjects.Where(o => o.name.StartsWith("ChatText")).Select(o => o.GetComponent<GUIText>().text));

    /// <summary>
    /// With nothing in reach this gives "Punch/Kick"; an item with no secondary action leaves the
    /// part after the slash empty, as in "Eat/".
    /// </summary>
    static string Labels() => Play.Text("MainActionButtonLabel") + "/" + Play.Text("SecondaryActionButtonLabel");

    [Fact]
    public void WalkingUpToTheChestHighlightsItAndInteractOpensItsCells()
    {
        Play.World();
        GameObject chest = GameObject.Find("Wooden chest");
        Color normal = chest.GetComponent<Renderer>().material.color;
        // Standing at (95.5, 100) puts the chest within interaction reach, which both changes the
        // button labels and tints the chest with its HighlightColor.
        At(95.5f, 100);
        Assert.Equal("Interact/Take", Labels());
        Assert.Equal(chest.GetComponent<InworldItem>().HighlightColor, chest.GetComponent<Renderer>().material.color);
        Press("MainActionButton");
        Assert.Equal("Inventory ItemInventory", Manager.LeftPanelString + " " + Manager.RightPanelString);
        // The id 100 matches the "ItemInventory 100" key that the next test writes to fill this
        // same chest.
        Assert.Equal(100, GameMemory.GetInt("1", "CurrentOpenCrateID"));
        // Stepping away must undo both effects: the labels fall back to Punch/Kick and the chest
        // returns to the colour read before the approach.
        At(100, 100);
        Assert.Equal("Punch/Kick", Labels());
        Assert.Equal(normal, chest.GetComponent<Renderer>().material.color);
    }

    [Fact]
    public void TakeAddsATakeableItemAndOnlyRemovesADestroyableOne()
    {
        Play.World();
        At(100, 104);
        Press("SecondaryActionButton");
        // An extra frame lets the taken apple leave the world before the single-Apple check; the
        // remaining Apple is then expected to be the inventory copy.
        Host.RunFrame();
        Assert.Equal("Apple x1", Items());
        Assert.Single(Host.AllObjects, o => o.name == "Apple");
        Assert.Equal("Eat/", Labels());
        // The firepit offers Destroy instead of Take, so the secondary action removes it without
        // adding anything to the inventory.
        At(87, 100);
        Assert.Equal("Interact/Destroy", Labels());
        Press("SecondaryActionButton");
        Host.RunFrame();
        Assert.Null(GameObject.Find("Firepit"));
        Assert.Equal("Apple x1", Items());
    }

    [Fact]
    public void TakeFailsWhenTheInventoryIsFull()
    {
        Play.World();
        // Every cell is filled with a longbow, so no cell is free for the apple.
        for (int i = 0; i < InventoryItemFunctions.InventoryCellCount; i++) InventoryItemFunctions.AddItemToInventory(new Inventory_Longbow());
        At(100, 104);
        Press("SecondaryActionButton");
        Play.Seconds(0.1f);
        Assert.NotNull(GameObject.Find("Apple"));
        // A failed take leaves the apple in the world and clears the selection instead of leaving
        // it stuck.
        Assert.False(Hit.InteractiveItemIsSelected);
    }

    [Fact]
    public void AChestHoldingItemsACookingFirepitAndABusyForgeRefuseToBeTaken()
    {
        Play.World();
        // Writes chest 100's stored contents as the serialised form of a single apple, which is
        // enough to make the chest count as holding items.
        GameMemory.Set("1", "ItemInventory 100", InventoryItemFunctions.ParseInventoryItemsToString(new[] { new Inventory_Apple() }.ToList<Inventory_Item>()));
        At(95.5f, 100);
        Press("SecondaryActionButton");
        Assert.Contains("Cannot take this item whilst it is holding items.", Chat());

        Give("Bear meat");
        At(87, 100);
        Press("MainActionButton");
        Assert.Contains("Cooking: Bear meat.", Chat());
        // The firepit's refusal depends on the cooking started just above; a firepit that is not
        // cooking is destroyed, as the previous test shows.
        Press("SecondaryActionButton");
        Assert.Contains("Cannot destroy this whilst cooking.", Chat());
        Assert.NotNull(GameObject.Find("Firepit"));

        Give("Iron ore");
        At(91, 100);
        Press("MainActionButton");
        Press("SecondaryActionButton");
        Assert.Contains("Cannot take this while being using.", Chat());
        // Ten seconds is long enough for both the bear meat and the ore to finish, so both
        // finished products appear in the inventory together and smelting has reached level 2.
        Play.Seconds(10);
        Assert.Equal("Cooked bear meat x1, Steel ingot x1", Items());
        Assert.Equal(2, PlayerLevelFunctions.GetPlayerLevel("Smelting"));
    }

    [Fact]
    public void TheFirepitCooksOnlyCookableItemsOneAtATime()
    {
        Play.World();
        Give("Apple");
        At(87, 100);
        Press("MainActionButton");
        // An apple is not cookable, so the firepit refuses it and nothing is consumed.
        Assert.Contains("You cannot use this here.", Chat());
        Give("Bear meat", 2);
        // Alpha2 selects the second cell, holding the two bear meats, because Give reselected the
        // first cell, which holds the apple.
        Key(KeyCode.Alpha2);
        Press("MainActionButton");
        Press("MainActionButton");
        // The second press finds the firepit busy, so only one of the two bear meats is used.
        Assert.Contains("This is already in use.", Chat());
        Assert.Equal("Apple x1, Bear meat x1", Items());
    }

    [Fact]
    public void FoundationStepsArePlacedSavedAndStandAgainAfterALoad()
    {
        Play.World();
        At(100, 100);
        Give("Foundation steps");
        GameObject preview = WeaponController.instance.CurrentDeployingObject;
        // The preview sits 4 units ahead of the player in z and at height 0.5.
        Assert.Equal(new Vector3(100, 0.5f, 104), preview.transform.position);
        At(101.1f, 100);
        // Moving to x = 101.1 puts the preview at x = 101, so the preview snaps to whole units
        // rather than following the player exactly.
        Assert.Equal(new Vector3(101, 0.5f, 104), preview.transform.position);
        Press("MainActionButton");
        Assert.Equal("", Items());
        // The saved record begins with id 1 and the prefab name, followed by the snapped position
        // 101;0.5;104 and three zero fields.
        Assert.Equal("1;Deployed_Foundation steps;101;0.5;104;0;0;0", GameMemory.GetString("1", "Deploys 2"));

        Play.Load(2);
        GameObject placed = GameObject.Find("Deployed_Foundation steps(Clone)");
        Assert.Equal(new Vector3(101, 0.5f, 104), placed.transform.position);
        // After the reload the placed steps must have an enabled collider so they block and can be
        // interacted with.
        Assert.True(placed.GetComponent<Collider>().enabled);
        At(101, 101);
        Press("SecondaryActionButton");
        Assert.Equal("Foundation steps x1", Items());
        // Taking the steps back returns them to the inventory and empties their saved record.
        Assert.Equal("", GameMemory.GetString("1", "Deploys 2"));
    }

    [Fact]
    public void AnEmptyChestAndAnIdleForgeAreTakenPlacedAndStandAgainAfterALoad()
    {
        Play.World();
        At(95.5f, 100);
        Press("SecondaryActionButton");
        At(91, 100);
        Press("SecondaryActionButton");
        // Both are taken from the scene because the chest is empty and the forge is idle, unlike
        // the refusals in the earlier test.
        Assert.Equal("Wooden chest x1, Forge x1", Items());
        At(100, 100);
        Key(KeyCode.Alpha1);
        Press("MainActionButton");
        At(103, 100);
        Key(KeyCode.Alpha2);
        Press("MainActionButton");
        Assert.Equal("", Items());

        Play.Load(2);
        GameObject chest = GameObject.Find("Deployed_Wooden chest(Clone)");
        Assert.Equal(new Vector3(100, 0.5f, 104), chest.transform.position);
        // A chest the player deploys is numbered from 1, separate from the scene chest's id of
        // 100.
        Assert.Equal(1, chest.GetComponent<Item_Crate>().CrateID);
        Assert.Equal(new Vector3(103, 0.5f, 104), GameObject.Find("Deployed_Forge(Clone)").transform.position);
        At(100, 101.5f);
        Press("SecondaryActionButton");
        Assert.Equal("Wooden chest x1", Items());
    }

    [Fact]
    public void WaterIsDrunkByInteractingWithIt()
    {
        Play.World();
        PlayerFunctions.SetPlayerThirst(50);
        // Turning the view with Mouse X for 0.75 s aims the player at the water before the mouse
        // click.
        Walk("Mouse X", -1, 0.75f);
        At(82, 100);
        Input.SetMouseButton(0, true); Host.RunFrame(); Input.SetMouseButton(0, false); Host.RunFrame();
        // Drinking once raises thirst from 50 to 60 percent.
        Assert.Equal("Thirst: 60%", Play.Text("PlayerStatTextThirst"));
        Assert.Contains("You consumed water.", Chat());
    }

    [Fact]
    public void ThePreviewTurnsRedOverAnotherObjectAndCannotBePlacedThere()
    {
        Play.World();
        At(95.5f, 96);
        Give("Foundation steps");
        Host.RunFrame();
        Assert.Equal(Color.red, WeaponController.instance.CurrentDeployingObject.GetComponent<Renderer>().material.color);
        Press("MainActionButton");
        Assert.Contains("You cannot place this here.", Chat());
        Assert.Equal("Foundation steps x1", Items());
        // The bear meat is moved to sit under the preview's next positions, so leaving the chest
        // behind still leaves the preview over another object.
        GameObject.Find("Bear meat").transform.position = new Vector3(95.5f, 0.5f, 101.8f);
        At(95.5f, 97);
        At(95.5f, 98);   // off the chest, still over the bear meat
        Assert.Equal(Color.red, WeaponController.instance.CurrentDeployingObject.GetComponent<Renderer>().material.color);
        // TryDeploy refuses while the preview overlaps something, matching the red tint.
        Assert.False(WeaponController.instance.CurrentDeployingObject.GetComponent<DeployableObjectController>().TryDeploy());
        At(95.5f, 90);
        // Far from both objects the preview returns to white.
        Assert.Equal(Color.white, WeaponController.instance.CurrentDeployingObject.GetComponent<Renderer>().material.color);
    }

    [Fact]
    public void KillDeployRemovesOnlyItsOwnRecord()
    {
        Play.World();
        GameObject prefab = Resources.Load("Prefabs/Deployed/Deployed_Foundation steps", typeof(GameObject)) as GameObject;
        DeploySaving first = ((GameObject)Object.Instantiate(prefab)).GetComponent<DeploySaving>();
        DeploySaving second = ((GameObject)Object.Instantiate(prefab)).GetComponent<DeploySaving>();
        // Both records are saved to the same "Deploys 2" key, taking ids 1 and 2 in the order of
        // these calls.
        first.SaveNewDeploy("");
        second.SaveNewDeploy("");
        first.KillDeploy();
        // Killing the first deploy leaves a record starting with id 2, so only the matching record
        // is removed.
        Assert.StartsWith("2;Deployed_Foundation steps;", GameMemory.GetString("1", "Deploys 2"));
    }

    [Fact]
    public void CraftingApplePieTakesTheIngredientsAndFTakesThePie()
    {
        Play.World();
        Give("Apple", 2);
        Give("Wheat");
        Input.SetButton("Inventory", true); Host.RunFrame(); Input.SetButton("Inventory", false);
        Play.Seconds(1);
        Scenes.Click(GameObject.Find("CraftTab 0"));
        // The recipe cell lists the output amount and then each ingredient with its count, here
        // one wheat and two apples.
        Assert.Equal("Apple Pie x1: 1 Wheat 2 Apples", Play.Text("RecipeCell 0Amount"));
        Scenes.Click(GameObject.Find("RecipeCell 0"));
        // The ingredients are taken when crafting starts, before the pie exists.
        Assert.Equal("", Items());
        Play.Seconds(3);
        Key(KeyCode.F);
        // F pressed while the inventory window opened above is still up takes nothing; only after
        // the Inventory button is pressed a second time does F take the pie.
        Assert.Equal("", Items());
        Input.SetButton("Inventory", true); Host.RunFrame(); Input.SetButton("Inventory", false);
        Play.Seconds(1);
        Key(KeyCode.F);
        Assert.Equal("Apple Pie x1", Items());
    }

    [Fact]
    public void RadiationPillsComeThreeACraftAndMissingIngredientsTakeNothing()
    {
        Play.World();
        Give("Potassium", 2);
        Give("Iodine", 1);
        // Opens the crafting panel through MainMenuManager directly rather than through the
        // Inventory button used in the previous test.
        Manager.ToggleWindowPanel("Inventory", "Crafting", "", "");
        Play.Seconds(1);
        Scenes.Click(GameObject.Find("CraftTab 1"));
        // The second crafting tab holds a single recipe, so RecipeCell 1 does not exist there.
        Assert.Null(GameObject.Find("RecipeCell 1"));
        Scenes.Click(GameObject.Find("RecipeCell 0"));
        Assert.Contains("You do not have the items needed to craft this.", Chat());
        // A failed craft leaves every ingredient in place.
        Assert.Equal("Potassium x2, Iodine x1", Items());
        Give("Iodine");
        Scenes.Click(GameObject.Find("RecipeCell 0"));
        // A second StartCrafting while the pills are still crafting does not replace them; the
        // finished text below still names the pills.
        GameObject.Find("GameCrafting").GetComponent<GameCraftingWidget>().StartCrafting(new Inventory_ApplePie());
        Play.Seconds(3);
        Assert.Equal("Radiation pill x3: Press F to take (+1)", Play.Text("GameCrafting"));
        GameObject.Find("GameCrafting").GetComponent<GameCraftingWidget>().TryTake();
        // Taking the result adds all three pills in one cell, and the ingredients are gone,
        // including the added iodine.
        Assert.Equal("Radiation pill x3", Items());
        Assert.Equal(85, PlayerLevelFunctions.GetPlayerExperience("Crafting"));
    }

    [Fact]
    public void SmithingQuantityButtonsChangeTheQuantityNeverBelowOneAndShowTheHoverImage()
    {
        // Nothing in the game opens the smithing details panel but MainMenuManager's name for it.
        Play.World();
        // The quantity is expected to start at 1, so two increases make 3.
        Manager.ToggleWindowPanel("", "ItemDetails Smith", "", "");
        Play.Seconds(1);
        GameObject up = GameObject.Find("SmithingQuantityIncrease"), down = GameObject.Find("SmithingQuantityDecrease");
        Scenes.Click(up);
        Scenes.Click(up);
        Assert.Equal("3", Play.Text("SmithingQuantityText"));
        // A click shows the hover texture, and after 0.8 s the button reverts to its normal
        // texture.
        Assert.Equal("QuantityIncreaseHover", up.GetComponent<GUITexture>().texture.name);
        Play.Seconds(0.8f);
        Assert.Equal("QuantityIncrease", up.GetComponent<GUITexture>().texture.name);
        // Four decreases from 3 would go to -1, but the quantity stops at 1.
        for (int i = 0; i < 4; i++) Scenes.Click(down);
        Assert.Equal("1", Play.Text("SmithingQuantityText"));
    }

    [Fact]
    public void AHoundChasesBitesAndDiesWhenItsHealthIsGone()
    {
        Play.World();
        GameObject hound = GameObject.Find("Hound");
        // The hound stands at (135, 1, 100), so this puts the player 15 units away, close enough
        // to be chased and attacked within three seconds.
        At(120, 100);
        Play.Seconds(3);
        Assert.Equal(MobBrain.MobStates.Attacking, hound.GetComponent<MobBrain>().CurrentState);
        Assert.Equal(new[] { "Idle", "Run" }, hound.GetComponent<Animation>().Played.Take(2));
        Assert.Contains(hound.GetComponent<Animation>().LastPlayed, new[] { "Bite", "Claw" });
        Assert.True(PlayerFunctions.GetPlayerHealth() < 100);
        // A BloodFader object is expected once the player has been hurt.
        Assert.Contains(Host.AllObjects, o => o.GetComponent<BloodFader>() != null);

        hound.SendMessage("GetHit", 60);
        // One hit of 60 leaves 40 of the hound's health, shown as 40%.
        Assert.Equal("Health: 40%", Play.Text("EnemyStatTextHealth"));
        hound.SendMessage("GetHit", 60);
        // The second hit brings health to 0; one more frame lets the death animation start, the
        // collider switch off and the enemy health text hide.
        Host.RunFrame();
        Assert.Equal("Death", hound.GetComponent<Animation>().LastPlayed);
        Assert.False(hound.GetComponent<Collider>().enabled);
        Assert.False(GameObject.Find("EnemyStatTextHealth").GetComponent<GUIText>().enabled);
        hound.SendMessage("GetHit", 60);
        // A hit on a dead hound keeps its health at 0 rather than going below it.
        Assert.Equal(0, hound.GetComponent<MobHealth>().CurrentHealth);
    }

    [Fact]
    public void AHoundOutOfSightStaysIdleAndStopsAfterKillingThePlayer()
    {
        Play.World();
        GameObject hound = GameObject.Find("Hound");
        Play.Seconds(1);
        Assert.Equal(new Vector3(135, 1, 100), hound.transform.position);
        // Lowers the player's health by 95 before moving 2 units from the hound, so a single
        // attack can finish the player.
        PlayerFunctions.AddPlayerHealth(-95);
        At(133, 100);
        Play.Seconds(2);
        Assert.Equal(MobBrain.MobStates.Idle, hound.GetComponent<MobBrain>().CurrentState);
        // Once the player's health is below 1 the hound is back in Idle rather than still
        // attacking.
        Assert.True(PlayerFunctions.GetPlayerHealth() < 1);
    }

    [Fact]
    public void ANewSaveSpawnsAtASpawnPointAndALoadReturnsToTheSavedPosition()
    {
        Play.World();
        // A new save places the player at one of four spawn points, which differ only in x.
        Assert.Contains(Player.transform.position.x, new[] { 100f, 100.5f, 101f, 101.5f });
        At(90, 80);
        Play.Seconds(30);
        // The position is written to PlayerPrefs at some point within the 30 seconds, so the
        // following load has it to restore.
        Assert.Equal(80, PlayerPrefs.GetFloat("LastPlayerPosZ 1"));
        Play.Load(2);
        Assert.Equal(new Vector3(90, 0, 80), Player.transform.position);
    }

    [Fact]
    public void AStoredReturnPositionWinsOnceAndIsCleared()
    {
        Play.Fresh();
        // A stored return position takes priority over the last saved position on the next load.
        GameMemory.Set("1", "PlayerReturnBkPosX", 50f);
        GameMemory.Set("1", "PlayerReturnBkPosZ", 60f);
        Play.Load(2);
        Assert.Equal(new Vector3(50, 0, 60), Player.transform.position);
        // The load resets the return X to 0, so the following load falls back to LastPlayerPos and
        // lands at (90, 0, 80).
        Assert.Equal(0, GameMemory.GetFloat("1", "PlayerReturnBkPosX"));
        GameMemory.Set("1", "LastPlayerPosX", 90f);
        GameMemory.Set("1", "LastPlayerPosZ", 80f);
        Play.Load(2);
        Assert.Equal(new Vector3(90, 0, 80), Player.transform.position);
    }

    /// <summary>
    /// The axis is set, held for the given time, then reset to 0, and a final frame is run so
    /// movement stops before the caller asserts.
    /// </summary>
    static void Walk(string axis, float value, float seconds) { Input.SetAxis(axis, value); Play.Seconds(seconds); Input.SetAxis(axis, 0); Host.RunFrame(); }

    [Fact]
    public void TheTreeHidesWhileItStandsBetweenTheCameraAndThePlayer()
    {
        Play.World();
        Transform tree = GameObject.Find("Tree").transform;
        // This walk puts the tree between the camera and the player.
        Walk("Horizontal", 1, 1.35f);
        Walk("Vertical", 1, 0.6f);
        Play.Seconds(0.5f);
        // While it hides, the tree drops by 1000 from its standing height of 4 to -996, and moving
        // on past it restores y = 4.
        Assert.Equal(-996, tree.position.y);
        Walk("Vertical", 1, 1);
        Play.Seconds(0.25f);
        Assert.Equal(4, tree.position.y);
    }

    [Fact]
    public void SwimmingImpactsCameraAndSkillPanel()
    {
        Play.World();
        CharController swimmer = Player.GetComponent<CharController>();
        At(75, 100);
        Assert.True(swimmer.IsSwimming);
        Input.SetAxis("Horizontal", 1); Play.Seconds(1); Input.SetAxis("Horizontal", 0);
        // One second of horizontal input while swimming moves the player 2.5 units, checked to one
        // decimal place.
        Assert.Equal(77.5f, Player.transform.position.x, 1);
        At(90, 100);
        Assert.False(swimmer.IsSwimming);

        GameObject impact = (GameObject)Object.Instantiate(Resources.Load("Prefabs/ImpactEffects/impactWood", typeof(GameObject)));
        Play.Seconds(1.9f);
        // The wood impact effect is still active at 1.9 s and has been destroyed by 2.1 s.
        Assert.True(impact.activeInHierarchy);
        Play.Seconds(0.2f);
        Assert.Null(GameObject.Find("impactWood(Clone)"));

        Play.Seconds(1);
        // After a second the camera target settles 0.14 units to the left of the player in x.
        Assert.Equal(Player.transform.position.x - 0.14f, GameObject.Find("CameraTarget").transform.position.x, 1);

        // G toggles the skill panel: the first press hides the mining level text and the second
        // press shows it again.
        Key(KeyCode.G);
        Assert.False(GameObject.Find("PlayerStatTextMiningLevel").GetComponent<GUIText>().enabled);
        Key(KeyCode.G);
        Assert.True(GameObject.Find("PlayerStatTextMiningLevel").GetComponent<GUIText>().enabled);
    }
}
