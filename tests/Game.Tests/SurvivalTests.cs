/*
 * Plays the game in a scripted host and checks survival behaviour through its visible results.
 * Each test starts a world with Play.World, or with Play.Fresh and Play.Load, then drives input or
 * calls the PlayerFunctions, PlayerLevelFunctions, ChatFunctions and UIFunctions helpers. It
 * advances simulated time with Play.Seconds and asserts on HUD texts, bar scales, objects, sounds
 * and analytics. The small static helpers at the top look up the HUD and managers by object name,
 * so those scene names must match.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SurvivalTests
{
    /// <summary>
    /// Divides the named progress bar's x scale by a fixed constant and formats it to two decimals,
    /// so the tests compare stable strings. With thirst at 99% the thirst bar is expected to read
    /// "0.99".
    /// </summary>
    static string Bar(string stat) { return (GameObject.Find("ProgressBarPlayerStat" + stat).transform.localScale.x / 0.0101311f).ToString("0.00"); }

    static Player Stats() { return GameObject.Find("_PlayerManager").GetComponent<Player>(); }

    /// <summary>
    /// Tests index the result, with lines[0] as the oldest message, so they rely on Host.AllObjects
    /// keeping creation order.
    /// </summary>
    static GameObject[] Chat() { return Host.AllObjects.Where(o => o.GetComponent<ChatTextLine>() != null).ToArray(); }

    static int Overlays() { return Host.AllObjects.Count(o => o.GetComponent<BloodFader>() != null); }

    static MainMenuManager Manager() { return GameObject.Find("_Manager").GetComponent<MainMenuManager>(); }

    // ---- survival stats

    [Fact]
    public void HungerAndThirstFallOnTheirTicksAndTheHudFollows()
    {
        Play.World();
        Assert.Equal("Health: 100%", Play.Text("PlayerStatTextHealth"));
        // By 46 seconds only thirst has ticked once. By 91 seconds hunger has ticked once and
        // thirst has not ticked again, so each stat has its own interval.
        Play.Seconds(46);
        Assert.Equal("Thirst: 99%", Play.Text("PlayerStatTextThirst"));
        Assert.Equal("Hunger: 100%", Play.Text("PlayerStatTextHunger"));
        Assert.Equal("0.99", Bar("Thirst"));
        Play.Seconds(45);
        Assert.Equal("Hunger: 99%", Play.Text("PlayerStatTextHunger"));
        Assert.Equal("Thirst: 99%", Play.Text("PlayerStatTextThirst"));
    }

    [Fact]
    public void RunningCostsStaminaAndRestGivesItBack()
    {
        Play.World();
        // Holding forward and Run for 3.5 seconds costs 3 stamina, read as 97 just after release.
        // While running the button reads "Walk", and it reads "Run" again once the key is
        // released.
        Input.SetAxis("Vertical", 1);
        Input.SetButton("Run", true);
        Play.Seconds(3.5f);
        Assert.Equal("Walk", GameObject.Find("RunActionButton").GetComponentInChildren<GUIText>().text);
        Input.SetButton("Run", false);
        Input.SetAxis("Vertical", 0);
        // The short step lets the released input be processed before stamina and the button label
        // are read.
        Play.Seconds(0.1f);
        Assert.Equal(97, PlayerFunctions.GetPlayerStamina());
        Assert.Equal("Run", GameObject.Find("RunActionButton").GetComponentInChildren<GUIText>().text);
        Play.Seconds(5);
        Assert.Equal(100, PlayerFunctions.GetPlayerStamina());
    }

    [Fact]
    public void ColdAtNightOrWithoutSkyCostsTemperatureAndAFireKeepsWarm()
    {
        Play.World();
        // Setting the sky's hour to 22 marks the area cold, and after 37 seconds temperature has
        // fallen by 3 to 97.
        GameObject.Find("Sky Dome").GetComponent<TOD_Sky>().Cycle.Hour = 22;
        Play.Seconds(37);
        Assert.True(Stats().IsInColdArea);
        Assert.Equal(97, PlayerFunctions.GetPlayerTemperature());
        // At (92, 0, 100) the player is no longer cold, and within 6 seconds temperature is back
        // to 100.
        GameObject.FindWithTag("Player").transform.position = new Vector3(92, 0, 100);
        Play.Seconds(6);
        Assert.False(Stats().IsInColdArea);
        Assert.Equal(100, PlayerFunctions.GetPlayerTemperature());

        GameObject.FindWithTag("Player").transform.position = new Vector3(120, 0, 100);
        // With the sky object destroyed and the player at (120, 0, 100), the player counts as cold
        // again.
        Object.Destroy(GameObject.Find("Sky Dome"));
        Play.Seconds(10);
        Assert.True(Stats().IsInColdArea);
    }

    [Fact]
    public void TheRadiatedLevelCostsRadiationThenHealthUntilDeath()
    {
        Play.Fresh();
        // Level 4 drains radiation first, to 98% after 6.5 seconds and to 0 within 300 more. After
        // that health falls and reaches 0 within 60 more seconds. Reaching 0 plays ManDie, opens
        // the "Death" window and pauses input.
        Play.Load(4);
        Play.Seconds(6.5f);
        Assert.Equal("Radiation: 98%", Play.Text("PlayerStatTextRadiation"));
        Play.Seconds(300);
        Assert.Equal(0, PlayerFunctions.GetPlayerRadiation());
        Assert.True(PlayerFunctions.GetPlayerHealth() < 100);
        Play.Seconds(60);
        Assert.Equal("Health: 0%", Play.Text("PlayerStatTextHealth"));
        Assert.Contains(AudioSource.History, h => h.StartsWith("SoundManager: ManDie "));
        Assert.Equal("Death", Manager().WindowString);
        Assert.True(GameController.instance.pausedInput);
    }

    [Fact]
    public void HealthComesBackWhenNoStatIsEmpty()
    {
        Play.World();
        // With no stat empty, health rises by 1 over 46 seconds, from 50 to 51. Once hunger is 0
        // it instead loses 10 in 5 seconds, from 51 to 41.
        PlayerFunctions.SetPlayerHealth(50);
        Play.Seconds(46);
        Assert.Equal(51, PlayerFunctions.GetPlayerHealth());
        PlayerFunctions.SetPlayerHunger(0);
        Play.Seconds(5);
        Assert.Equal(41, PlayerFunctions.GetPlayerHealth());
        // Adding 500 returns 100, so health is capped at 100.
        Assert.Equal(100, PlayerFunctions.AddPlayerHealth(500));
    }

    // ---- hurt and burning

    [Fact]
    public void AHitShowsTheBloodOverlayWhichFadesAndIsGoneAfterFiveSeconds()
    {
        Play.World();
        // HitPlayer takes a negative amount and returns the new health, so 100 - 25 gives 75. It
        // also plays ManHurt and creates one blood overlay.
        Assert.Equal(75, PlayerFunctions.HitPlayer(-25));
        Assert.Equal("Health: 75%", Play.Text("PlayerStatTextHealth"));
        Assert.Contains(AudioSource.History, h => h.StartsWith("SoundManager: ManHurt "));
        GUITexture blood = Host.AllObjects.First(o => o.GetComponent<BloodFader>() != null).GetComponentInChildren<GUITexture>();
        Play.Seconds(2);
        // Two seconds in, the overlay's alpha has faded to between 0.2 and 0.6. At 5.1 seconds the
        // overlay object is gone.
        Assert.InRange(blood.color.a, 0.2f, 0.6f);
        Play.Seconds(3.1f);
        Assert.Equal(0, Overlays());
    }

    [Fact]
    public void WalkingIntoTheFirepitSetsThePlayerOnFireLosingTenASecondForFiveSeconds()
    {
        Play.World();
        Transform player = GameObject.FindWithTag("Player").transform;
        // Walking left for 2.5 seconds from the spawn point lights FireMale and shows one overlay.
        // After 1.1 more seconds health is 90.
        Input.SetAxis("Horizontal", -1); Play.Seconds(2.5f); Input.SetAxis("Horizontal", 0);
        Assert.NotNull(GameObject.Find("FireMale"));
        Assert.Equal(1, Overlays());
        Play.Seconds(1.1f);
        Assert.Equal(90, PlayerFunctions.GetPlayerHealth());
        // Each move is followed by one frame, so the engine sees the player leave before the next
        // step. Health then ends at 60 with the fire gone, and it stays at 60 afterwards.
        player.position = new Vector3(90, 0, 100); Host.RunFrame();
        player.position = new Vector3(87, 0, 100); Host.RunFrame();
        Play.Seconds(4.5f);
        Assert.Null(GameObject.Find("FireMale"));
        Assert.Equal(60, PlayerFunctions.GetPlayerHealth());
        Play.Seconds(2);
        Assert.Equal(60, PlayerFunctions.GetPlayerHealth());
    }

    // ---- skills

    [Fact]
    public void ExperienceShowsItsAmountFadesAndRaisesTheLevel()
    {
        Play.World();
        // 130 Mining experience gives level 2, a bar of "0.44", a "+130" label and one chat line.
        // The label's alpha is 0 after 2 seconds.
        PlayerLevelFunctions.AddPlayerExperience("Mining", 130);
        GUIText added = GameObject.Find("PlayerStatTextMiningAddedExp").GetComponent<GUIText>();
        Assert.Equal("+130", added.text);
        Assert.Equal("Mining: 2", Play.Text("PlayerStatTextMiningLevel"));
        Assert.Equal("0.44", Bar("MiningLevel"));
        Assert.Equal("You have trained Mining to level 2!", Chat().Single().GetComponent<GUIText>().text);
        Play.Seconds(2);
        Assert.Equal(0, added.color.a);
    }

    [Fact]
    public void OneGainCanRaiseSeveralLevelsButAnExactThresholdDoesNot()
    {
        Play.World();
        // 90 Cooking experience leaves level 1. Adding 200 more, 290 in total, jumps to level 4
        // and posts one chat line for each level passed, in order.
        PlayerLevelFunctions.AddPlayerExperience("Cooking", 90);
        Assert.Equal(1, PlayerLevelFunctions.GetPlayerLevel("Cooking"));
        PlayerLevelFunctions.AddPlayerExperience("Cooking", 200);
        Assert.Equal(4, PlayerLevelFunctions.GetPlayerLevel("Cooking"));
        Assert.Equal(new[] { "You have trained Cooking to level 2!", "You have trained Cooking to level 3!", "You have trained Cooking to level 4!" },
            Chat().Select(o => o.GetComponent<GUIText>().text));
    }

    [Fact]
    public void DoubleTimeDoublesTheGainAndSaysSo()
    {
        Play.World();
        // The double-time end is stored 10 seconds ahead. The call returns the skill's running
        // total, so 10 doubled gives 20. After the window ends, 5 more gives 25 and the label
        // drops the " x 2" suffix.
        GameMemory.Set("1", "DoubleExpTimeEnd", Time.time + 10);
        Assert.Equal(20, PlayerLevelFunctions.AddPlayerExperience("Hunting", 10));
        Assert.Equal("+20 x 2", Play.Text("PlayerStatTextHuntingAddedExp"));
        Play.Seconds(11);
        Assert.Equal(25, PlayerLevelFunctions.AddPlayerExperience("Hunting", 5));
        Assert.Equal("+5", Play.Text("PlayerStatTextHuntingAddedExp"));
    }

    [Fact]
    public void TheZeroKeyGivesEverySkillItsExperience()
    {
        Play.World();
        // The 0 key grants experience to all skills. Stamina reaches 1600 experience and level 12,
        // and every skill reaches at least level 9.
        Input.SetKey(KeyCode.Alpha0, true);
        Play.Seconds(0.1f);
        Assert.Equal(1600, PlayerLevelFunctions.GetPlayerExperience("Stamina"));
        Assert.All(PlayerLevelFunctions.GetPlayerLevelNames(), s => Assert.True(PlayerLevelFunctions.GetPlayerLevel(s) >= 9));
        Assert.Equal("Stamina: 12", Play.Text("PlayerStatTextStaminaLevel"));
    }

    // ---- chat

    [Fact]
    public void ChatLinesPushUpAndFadeOnceSixNewerStandBelow()
    {
        Play.World();
        ChatFunctions.AddChatMessage("system", "first");
        ChatFunctions.AddChatMessage("game", "second");
        GameObject[] lines = Chat();
        // The newest line sits lowest at y 0.2, and each older line is pushed up by 0.04. "system"
        // lines are tinted and "game" lines are white.
        Assert.Equal(0.24f, lines[0].transform.position.y, 3);
        Assert.Equal(0.2f, lines[1].transform.position.y, 3);
        Assert.Equal(new Color(1f, 1f, 0.36f, 1f).ToString(), lines[0].GetComponent<GUIText>().color.ToString());
        Assert.Equal(Color.white.ToString(), lines[1].GetComponent<GUIText>().color.ToString());
        for (int i = 0; i < 4; i++) ChatFunctions.AddChatMessage("game", "more");
        Play.Seconds(1);
        Assert.Equal(6, Chat().Length);
        // A seventh message marks only the oldest line as dying. One second later it has been
        // removed, and 15 more seconds clear all lines.
        ChatFunctions.AddChatMessage("game", "seventh");
        Assert.True(lines[0].GetComponent<ChatTextLine>().startDying);
        Assert.False(lines[1].GetComponent<ChatTextLine>().startDying);
        Play.Seconds(1);
        Assert.Equal(6, Chat().Length);
        Assert.DoesNotContain("first", Chat().Select(o => o.GetComponent<GUIText>().text));
        Play.Seconds(15);
        Assert.Empty(Chat());
    }

    // ---- status texts

    [Fact]
    public void TheFirstStatusCallShowsThePanelAndTheNextReplacesItsText()
    {
        Play.World();
        // Repeated calls reuse one tagged panel each and replace its text, so Single finds exactly
        // one warning and one information object.
        UIFunctions.DoStatusBarWarning("Low on water");
        UIFunctions.DoInformationText("You feel warm");
        Play.Seconds(0.1f);
        UIFunctions.DoStatusBarWarning("Very low on water");
        UIFunctions.DoInformationText("You feel hot");
        Assert.Equal("Very low on water", GameObject.FindGameObjectsWithTag("StatusWarning").Single().GetComponentInChildren<GUIText>().text);
        Assert.Equal("You feel hot", GameObject.FindGameObjectsWithTag("StatusInformation").Single().GetComponentInChildren<GUIText>().text);
    }

    // ---- analytics

    [Fact]
    public void TheWorldLogsItsScreenOnce()
    {
        Play.World();
        // Thirty seconds in the world must record the main world screen exactly once.
        Play.Seconds(30);
        Assert.Equal(new[] { "Game Screen - Main World" }, GoogleAnalytics.instance.Screens);
    }
}
