/*
 * Drives the game through simulated input and checks what the inventory shows and does: the
 * hotbar, item details, chests, eating, tools, the longbow and the rules of
 * InventoryItemFunctions. The static helpers wrap the frame-stepping needed for an input to
 * register: set a state, run frames, reset it. Each test starts from Play.World(), or from
 * Play.Fresh() with preferences set before Play.Load, so no test depends on another's state.
 * Inventory 0 is the player's and inventory 100 the chest's; assertions re-read them after each
 * action rather than holding a list.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class InventoryTests
{
    /// <summary>
    /// Re-reads inventory 0 on every access, so each assertion sees the state after the latest
    /// action rather than a stale list.
    /// </summary>
    static List<Inventory_Item> Inv { get { return InventoryItemFunctions.GetInventoryItems(0); } }

    /// <summary>
    /// Holds an axis for the given play time, then sets it back to 0 and runs one more frame so the
    /// release is seen before the next step.
    /// </summary>
    static void Walk(string axis, float value, float seconds)
    {
        Input.SetAxis(axis, value);
        Play.Seconds(seconds);
        Input.SetAxis(axis, 0);
        Host.RunFrame();
    }

    /// <summary>
    /// A press takes two frames, one down and one up, so code that reacts to either transition sees
    /// both.
    /// </summary>
    static void Press(string button)
    {
        Input.SetButton(button, true);
        Host.RunFrame();
        Input.SetButton(button, false);
        Host.RunFrame();
    }

    static void Key(KeyCode key)
    {
        Input.SetKey(key, true);
        Host.RunFrame();
        Input.SetKey(key, false);
        Host.RunFrame();
    }

    /// <summary>
    /// Sets only one state per call: a click is Mouse(true) then Mouse(false), and a held button is
    /// Mouse(true) followed by Play.Seconds.
    /// </summary>
    static void Mouse(bool down)
    {
        Input.SetMouseButton(0, down);
        Host.RunFrame();
    }

    /// <summary>
    /// Overwrites the amount on the item before adding it, so Give(item, 2) adds a stack of 2 in
    /// one call.
    /// </summary>
    static void Give(Inventory_Item item, int amount = 1)
    {
        item.ItemAmount = amount;
        InventoryItemFunctions.AddItemToInventory(item);
    }

    /// <summary>
    /// Unity names an instantiated prefab with a "(Clone)" suffix, so a panel opened at runtime is
    /// found by its prefab name plus that suffix.
    /// </summary>
    static void Send(string panel, string method, object arg)
    {
        GameObject.Find(panel + "(Clone)").SendMessage(method, arg);
        Host.RunFrame();
    }

    static MainMenuManager Manager { get { return GameObject.Find("_Manager").GetComponent<MainMenuManager>(); } }

    static string Chat()
    {
        // Joins the text of every chat line with "|", so Assert.Equal on the result also proves
        // exactly one message was shown; EndsWith is used where earlier messages may precede.
        return string.Join("|", Host.AllObjects.Where(o => o.name == "ChatText(Clone)").Select(o => o.GetComponent<GUIText>().text));
    }

    // ---- through the example's world ----

    [Fact]
    public void TheHotbarShowsAmountsAndNumberKeysPickTheHeldItem()
    {
        Play.World();
        Give(new Inventory_Apple(), 2);
        Give(new Inventory_Wheat());
        // The apple stack of 2 lands in cell 0, and the hotbar shows its amount as text.
        Assert.Equal("2", Play.Text("ConstantInventoryCell 0Amount"));

        // Hotbar keys are 1-based: Alpha2 selects cell 1 (Wheat), and an item with no use of its
        // own leaves the main action as Punch.
        Key(KeyCode.Alpha2);
        Assert.Equal("Wheat", WeaponController.instance.CurrentItem.ItemName);
        Assert.Equal("Punch", Play.Text("MainActionButtonLabel"));
        Key(KeyCode.Alpha1);
        Assert.Equal("Apple", WeaponController.instance.CurrentItem.ItemName);
        Assert.Equal("Eat", Play.Text("MainActionButtonLabel"));
        Give(new Inventory_FoundationSteps());
        Key(KeyCode.Alpha3);
        Assert.Equal("Deploy", Play.Text("MainActionButtonLabel"));

        // The one-second wait lets the inventory panel open before its cell text is read.
        Press("Inventory");
        Play.Seconds(1);
        Assert.Equal("2", Play.Text("InventoryCell 0Amount"));
    }

    [Fact]
    public void ItemDetailsShowTheCellMoveSwapsAndDropAsksFirst()
    {
        Play.Fresh();
        // The language is stored before loading, so the description arrives translated while the
        // item name text stays as asserted.
        PlayerPrefs.SetString("CurrentLanguage", "French");
        Play.Load(2);
        Give(new Inventory_Apple(), 2);
        Give(new Inventory_Carrot());
        Give(new Inventory_ApplePie());
        Press("Inventory");
        Scenes.Click(GameObject.Find("InventoryCell 0"));
        Assert.Equal("ItemDetails InventoryRight", Manager.RightPanelString);
        Assert.Equal("Apple", Play.Text("ItemDetailsNameText"));
        Assert.Equal("Une pomme juteuse fraîchement cueillie.", Play.Text("ItemDetailsDescriptionText"));
        Assert.Equal("2", Play.Text("ItemDetailsAmountText"));
        Scenes.Click(GameObject.Find("InventoryCell 1"));
        Assert.Equal("+15 Hunger", Play.Text("PositiveEffectItemText 0"));
        Assert.Equal("-5 Hygiene", Play.Text("NegativeEffectItemText 0"));
        Scenes.Click(GameObject.Find("InventoryCell 2"));
        Assert.Equal("Apple Pie(75)", Play.Text("ItemDetailsNameText"));

        // In ItemDetailsInventoryRight, Button 0 moves and Button 1 drops; the move completes on
        // the next cell clicked, here taking the pie from cell 2 to cell 9.
        Send("ItemDetailsInventoryRight", "ItemDetailsButtonFired", "Button 0");   // Move
        Scenes.Click(GameObject.Find("InventoryCell 9"));
        Assert.Equal("empty", Inv[2].ItemName);
        Assert.Equal("Apple Pie", Inv[9].ItemName);

        Scenes.Click(GameObject.Find("InventoryCell 0"));
        Send("ItemDetailsInventoryRight", "ItemDetailsButtonFired", "Button 1");   // Drop
        // Dropping opens a confirm overlay first; only ConfirmDropYes closes it and empties the
        // cell.
        Assert.Equal("ConfirmDropItem", Manager.OverlapWindowString);
        GameObject.Find("ConfirmDropYes").SendMessage("ButtonAction");
        Host.RunFrame();
        Assert.Equal("", Manager.OverlapWindowString);
        Assert.Equal("empty", Inv[0].ItemName);
    }

    [Fact]
    public void DropNoKeepsTheItemAndAChestStoresAndGivesBack()
    {
        Play.World();
        Give(new Inventory_Apple(), 2);
        // Walking left 0.8 s and clicking opens the chest, shown as the ItemInventory right panel.
        Walk("Horizontal", -1, 0.8f);
        Mouse(true);
        Mouse(false);
        Play.Seconds(1);
        Assert.Equal("ItemInventory", Manager.RightPanelString);
        Scenes.Click(GameObject.Find("InventoryCell 0"));
        // The chest's left details panel numbers its buttons differently from
        // ItemDetailsInventoryRight: here Button 0 drops and Button 1 stores.
        Send("ItemDetailsInventoryLeft", "ItemDetailsButtonFired", "Button 0");    // Drop
        GameObject.Find("ConfirmDropNo").SendMessage("ButtonAction");
        Host.RunFrame();
        Assert.Equal("", Manager.OverlapWindowString);
        Assert.Equal(2, Inv[0].ItemAmount);

        Send("ItemDetailsInventoryLeft", "ItemDetailsButtonFired", "Button 1");    // Store
        Assert.Equal("empty", Inv[0].ItemName);
        // Storing moves the whole stack of 2 into cell 0 of inventory 100, and taking it back from
        // the loot panel restores it.
        Assert.Equal(2, InventoryItemFunctions.GetInventoryItems(100)[0].ItemAmount);
        Scenes.Click(GameObject.Find("ItemInventoryCell 0"));
        Send("ItemDetailsInventoryLoot", "ItemDetailsButtonFired", "Button 1");    // Take
        Assert.Equal("empty", InventoryItemFunctions.GetInventoryItems(100)[0].ItemName);
        Assert.Equal(2, Inv[0].ItemAmount);
    }

    [Fact]
    public void EatingFeedsGivesHealthExperienceSaysSoAndUsesOne()
    {
        Play.World();
        Give(new Inventory_CookedRabbitMeat(), 2);
        PlayerFunctions.SetPlayerHunger(50);
        PlayerFunctions.SetPlayerStamina(10);
        int health = PlayerLevelFunctions.GetPlayerExperience("Health");
        Mouse(true);
        Mouse(false);
        // Worked numbers for one cooked rabbit meat: hunger 50 to 60, stamina 10 to 40, Health
        // experience +36, stack 2 to 1.
        Assert.Equal(60, PlayerFunctions.GetPlayerHunger());
        Assert.Equal(40, PlayerFunctions.GetPlayerStamina());
        Assert.Equal(health + 36, PlayerLevelFunctions.GetPlayerExperience("Health"));
        Assert.Equal("You consumed Cooked rabbit meat.", Chat());
        Assert.Equal(1, Inv[0].ItemAmount);
        Assert.Equal("Hunger: 60%", Play.Text("PlayerStatTextHunger"));
    }

    [Fact]
    public void HoundMeatStartsDoubleExperienceAndAPillGivesRadiationResistance()
    {
        Play.World();
        Give(new Inventory_HoundMeat());
        Give(new Inventory_RadiationPill());
        int health = PlayerLevelFunctions.GetPlayerExperience("Health");
        Mouse(true);
        Mouse(false);
        // Hound meat stores an end time about 1200 s ahead under the "1" key of GameMemory, and it
        // adds no Health experience on its own.
        Assert.InRange(GameMemory.GetFloat("1", "DoubleExpTimeEnd") - Time.time, 1199.9f, 1200);
        Assert.Equal(health, PlayerLevelFunctions.GetPlayerExperience("Health"));
        Assert.EndsWith("You feel more alert!", Chat());

        Key(KeyCode.Alpha2);
        // The second after switching to the pill lets the selection settle before the click.
        Play.Seconds(1);
        Mouse(true);
        Mouse(false);
        // Resistance is a time on the Player component about 180 s ahead; the single pill is used
        // up, leaving cell 1 empty.
        Assert.InRange(GameObject.Find("_PlayerManager").GetComponent<Player>().isResistantToRadiationTime - Time.time, 179.9f, 180);
        Assert.EndsWith("You consumed Radiation pill.  Lasts: 180 seconds.", Chat());
        Assert.Equal("empty", Inv[1].ItemName);
    }

    [Fact]
    public void BareHandsPunchAndKickAndAKickHoldsThePlayerStill()
    {
        Play.World();
        Animator anim = GameObject.FindWithTag("Player").GetComponent<Animator>();
        Mouse(true);
        Mouse(false);
        // The Punching value is non-zero right after a bare-hand click and back to 0 after 1.3 s.
        Assert.NotEqual(0, anim.GetFloat("Punching"));
        Play.Seconds(1.3f);
        Assert.Equal(0, anim.GetFloat("Punching"));

        // Holding Horizontal while firing makes a kick rather than a punch; the axis stays held
        // for the rest of the test.
        Input.SetAxis("Horizontal", 1);
        Input.SetButton("Fire 1", true);
        Host.RunFrame();
        Input.SetButton("Fire 1", false);
        float x = GameObject.FindWithTag("Player").transform.position.x;
        Play.Seconds(0.8f);
        Assert.NotEqual(0, anim.GetFloat("Kicking"));
        // The player's x stays fixed for the first 0.8 s of the kick despite the held axis, and
        // moves on only after the kick ends.
        Assert.Equal(x, GameObject.FindWithTag("Player").transform.position.x);
        Play.Seconds(0.5f);
        Assert.True(GameObject.FindWithTag("Player").transform.position.x > x);
        Assert.Equal(0, anim.GetFloat("Kicking"));
    }

    [Fact]
    public void AfterAQuarterTurnRightThePlayerWalksToPlusXAndPunchesTheHoundThatComes()
    {
        Play.World();
        // Mouse X held for 0.75 s turns the player 90 degrees, so walking forward for 4 s heads to
        // +x and ends at (120, 0, 100).
        Walk("Mouse X", 1, 0.75f);
        Assert.Equal(90, GameObject.FindWithTag("Player").transform.eulerAngles.y, 1);
        Walk("Vertical", 1, 4);
        Assert.Equal(new Vector3(120, 0, 100).ToString(), GameObject.FindWithTag("Player").transform.position.ToString());
        Play.Seconds(2);
        Assert.Equal("Hound", GameObject.Find("PlayerHitCollider").GetComponent<PlayerHitColliderInteractionController>().currentCollidingObject.name);
        int hunting = PlayerLevelFunctions.GetPlayerExperience("Hunting");
        Mouse(true);
        Mouse(false);
        Play.Seconds(1);
        // One punch leaves the hound at 90 health, shown as "Health: 90%", and adds 5 Hunting
        // experience.
        Assert.Equal(90, GameObject.Find("Hound").GetComponent<MobHealth>().CurrentHealth);
        Assert.Equal("Health: 90%", Play.Text("EnemyStatTextHealth"));
        Assert.Equal(hunting + 5, PlayerLevelFunctions.GetPlayerExperience("Hunting"));
    }

    [Fact]
    public void TheHatchetTakenFromTheWorldChopsTheTreeBreaksTheRockAndDamagesAFoundationWearingEachTime()
    {
        Play.World();
        Walk("Mouse X", 1, 0.75f);
        Walk("Vertical", 1, 0.4f);
        // Fire 1 near the hatchet picks it up into cell 0 and changes the main action to Use.
        Press("Fire 1");
        Assert.Equal("Hatchet", Inv[0].ItemName);
        Assert.Equal("Use", Play.Text("MainActionButtonLabel"));
        Walk("Vertical", 1, 0.5f);
        Play.Seconds(1);
        Mouse(true);
        Mouse(false);
        Play.Seconds(1);
        Assert.Equal("Wood logs", Inv[1].ItemName);
        // Each hit wears the hatchet: 470 after the tree, 440 after the rock, 30 less; each hit
        // adds 5 experience to its skill.
        Assert.Equal(470, Inv[0].CurrentHealth);
        Assert.Equal(5, PlayerLevelFunctions.GetPlayerExperience("Lumbering"));
        Walk("Vertical", 1, 1.2f);
        Mouse(true);
        Mouse(false);
        Play.Seconds(1);
        Assert.Equal("Stone", Inv[2].ItemName);
        Assert.Equal(440, Inv[0].CurrentHealth);
        Assert.Equal(5, PlayerLevelFunctions.GetPlayerExperience("Mining"));

        // A new world resets everything, so a fresh hatchet hitting the foundation once lands at
        // 470, the same as after its first chop.
        Play.World();
        Walk("Horizontal", -1, 0.55f);
        Walk("Mouse Y", -1, 0.1f);
        Give(new Inventory_Hatchet());
        Mouse(true);
        Mouse(false);
        Play.Seconds(1);
        Assert.Equal(90, GameObject.Find("Foundation").GetComponent<BuildingDamageObject>().Health);
        Assert.Equal(470, Inv[0].CurrentHealth);
        Assert.Contains("StoneHit", string.Join(",", AudioSource.History));
    }

    [Fact]
    public void TheLongbowChargesWhileHeldAndShootsOneArrowOnRelease()
    {
        Play.World();
        Give(new Inventory_Longbow());
        Give(new Inventory_Arrow(), 3);
        Assert.True(GameObject.Find("Crosshair") != null);
        Assert.Equal("Use", Play.Text("MainActionButtonLabel"));
        Transform player = GameObject.FindWithTag("Player").transform;
        // The hound is placed 20 units ahead of the player and 1 up, in the arrow's path.
        GameObject.Find("Hound").transform.position = player.position + new Vector3(0, 1, 20);
        Mouse(true);
        Play.Seconds(1);
        // While the bow charges the field of view narrows to 40; releasing restores 60, uses one
        // of 3 arrows and leaves the hound at 83.
        Assert.Equal(40, Camera.main.fieldOfView);
        Mouse(false);
        Assert.Equal(60, Camera.main.fieldOfView);
        Assert.Equal(2, Inv[1].ItemAmount);
        Assert.Equal(83, GameObject.Find("Hound").GetComponent<MobHealth>().CurrentHealth);

        Key(KeyCode.Alpha2);
        // The crosshair exists only while the longbow is held, so selecting the arrows in cell 1
        // removes it.
        Assert.Null(GameObject.Find("Crosshair"));

        // Switching away mid-charge ends the charge; after 1000 s of play a full charge still counts as 1 s.
        Play.Seconds(1.3f);
        Key(KeyCode.Alpha1);
        Mouse(true);
        Play.Seconds(0.3f);
        Key(KeyCode.Alpha2);
        Mouse(false);
        Play.Seconds(1);
        Assert.Equal(60, Camera.main.fieldOfView);
        Assert.Equal(0, player.GetComponent<Animator>().GetFloat("AimingBow"));
        Host.RunFrame(1000);
        Key(KeyCode.Alpha1);
        Mouse(true);
        Play.Seconds(1);
        Mouse(false);
        Assert.StartsWith("charge 1,", Camera.main.GetComponent<firearrows.FPSArrowLauncher>().Shots.Last());
    }

    [Fact]
    public void TheLongbowWithoutArrowsSaysSo()
    {
        Play.World();
        Give(new Inventory_Longbow());
        Mouse(true);
        Mouse(false);
        Assert.Equal("You have no ammo to use this.", Chat());
        // With no arrows the bow shows a chat message and fires nothing.
        Assert.Equal(0, Camera.main.GetComponent<firearrows.FPSArrowLauncher>().ArrowsFired);
    }

    // ---- the rules of InventoryItemFunctions ----

    [Fact]
    public void StackablesStackOthersTakeTheFirstEmptyCellAndEmptyIsRefused()
    {
        Play.World();
        Give(new Inventory_Apple(), 2);
        Give(new Inventory_Longbow());
        Give(new Inventory_Longbow());
        // A stackable item joins the existing stack and the call returns that stack, now 3; a
        // Longbow does not stack and takes the next empty cell each time.
        Inventory_Item stack = InventoryItemFunctions.AddItemToInventory(new Inventory_Apple());
        Assert.Equal(3, stack.ItemAmount);
        Assert.Equal(new[] { "Apple", "Longbow", "Longbow", "empty" }, Inv.GetRange(0, 4).ConvertAll(i => i.ItemName));
        // Adding an Inventory_Empty is refused with null rather than filling a cell.
        Assert.Null(InventoryItemFunctions.AddItemToInventory(new Inventory_Empty()));
    }

    [Fact]
    public void AFullInventoryRefusesNewItemsButStillStacks()
    {
        Play.World();
        Give(new Inventory_Apple());
        // Cell 0 holds an apple and every other cell a Longbow, so the inventory is full.
        for (int i = 1; i < InventoryItemFunctions.InventoryCellCount; i++) Give(new Inventory_Longbow());
        Assert.Null(InventoryItemFunctions.AddItemToInventory(new Inventory_Longbow()));
        Assert.NotNull(InventoryItemFunctions.AddItemToInventory(new Inventory_Apple()));
        Assert.Equal(2, Inv[0].ItemAmount);
    }

    [Fact]
    public void RemovingTakesUnitsAndEmptiesTheCellAtZeroAndWearCostsUnits()
    {
        Play.World();
        Give(new Inventory_Stone(), 5);
        // RemoveInventoryItemAtSlotNumber returns a changed list without saving it; the stored
        // inventory still holds 5 until UseItem is called.
        List<Inventory_Item> items = InventoryItemFunctions.RemoveInventoryItemAtSlotNumber(Inv, 0, 2);
        Assert.Equal(3, items[0].ItemAmount);
        Assert.Equal(5, Inv[0].ItemAmount);
        InventoryItemFunctions.UseItem(0, 2);
        Assert.Equal(3, Inv[0].ItemAmount);
        // DamageUseInventoryItem(2) takes 2 units from the stack in cell 0, 3 to 1; the last
        // UseItem empties the cell.
        InventoryItemFunctions.DamageUseInventoryItem(2);
        Assert.Equal(1, Inv[0].ItemAmount);
        InventoryItemFunctions.UseItem(0, 1);
        Assert.Equal("empty", Inv[0].ItemName);
        Assert.False(InventoryItemFunctions.DoesInventoryContainAnyItems(Inv));
    }

    [Fact]
    public void CellsRoundTripThroughTheirStringAndUnknownNamesAreEmpty()
    {
        Play.World();
        // Cells are "name,amount,health" joined by ";"; an unknown name such as Mystery becomes
        // empty but keeps its amount, giving "empty,2,0" on the way back.
        List<Inventory_Item> items = InventoryItemFunctions.ParseInventoryItemsFromString("Apple Pie,3,40;Mystery,2,0;empty,1,0");
        Assert.Equal("Apple Pie", items[0].ItemName);
        Assert.Equal(3, items[0].ItemAmount);
        Assert.Equal(40, items[0].CurrentHealth);
        Assert.Equal("empty", items[1].ItemName);
        Assert.Equal("Apple Pie,3,40;empty,2,0;empty,1,0", InventoryItemFunctions.ParseInventoryItemsToString(items));
        // An empty string still yields InventoryCellCount cells, all empty.
        List<Inventory_Item> none = InventoryItemFunctions.ParseInventoryItemsFromString("");
        Assert.Equal(InventoryItemFunctions.InventoryCellCount, none.Count);
        Assert.All(none, i => Assert.Equal("empty", i.ItemName));
    }

    [Fact]
    public void ArrowsAreFoundAndUsedOneByOne()
    {
        Play.World();
        Give(new Inventory_Apple());
        // With no arrow, CheckForFirstArrow returns an item named "empty" rather than null.
        Assert.Equal("empty", InventoryItemFunctions.CheckForFirstArrow().ItemName);
        Assert.False(InventoryItemFunctions.RemoveAnAmmo("Arrow"));
        Give(new Inventory_Arrow(), 2);
        Assert.Equal("Arrow", InventoryItemFunctions.CheckForFirstArrow().ItemName);
        Assert.True(InventoryItemFunctions.RemoveAnAmmo("Arrow"));
        Assert.True(InventoryItemFunctions.RemoveAnAmmo("Arrow"));
        Assert.Equal("empty", Inv[1].ItemName);
        // Two arrows allow exactly two removals before the cell empties; "empty" as an ammo name
        // is refused.
        Assert.False(InventoryItemFunctions.RemoveAnAmmo("empty"));
    }

    [Fact]
    public void MovingIntoAFullChestKeepsTheItemAndSaysThereIsNoRoom()
    {
        Play.World();
        Give(new Inventory_Longbow());
        // Parsing "" gives a full-length list, used here only for its count so every chest cell
        // can be filled with a Longbow.
        List<Inventory_Item> chest = InventoryItemFunctions.ParseInventoryItemsFromString("");
        chest = chest.ConvertAll(i => (Inventory_Item)new Inventory_Longbow());
        InventoryItemFunctions.SaveInventoryItems(100, chest);
        // With no free chest cell the move leaves the player's item in place and explains in chat.
        InventoryItemFunctions.TakeItemFromPlayerToItemInventory(100, 0);
        Assert.Equal("Longbow", Inv[0].ItemName);
        Assert.Equal("There is no room for this.", Chat());
    }
}
