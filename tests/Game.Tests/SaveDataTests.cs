/*
 * Starts game 3 in the world level and changes its cash in GameMemory. PlayerPrefs stays unchanged
 * until about ten seconds of frames have run, then holds the cash and the GameManager's starting
 * level and experience.
 */
using UnityEngine;
using Xunit;

public class SaveDataTests
{
    [Fact]
    public void SaveValuesStayInMemoryUntilTheSyncTenSecondsAfterStart()
    {
        Play.Fresh("3");
        Play.Load(2);
        GameManager manager = GameObject.Find("_GameManager").GetComponent<GameManager>();
        Assert.Equal(1, manager.PlayerLevel);
        Assert.Equal(1, manager.CurrentExp);
        Assert.Equal(100, manager.ExpForNextLevel);

        GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "PlayerCash", 250);
        Play.Seconds(9.5f);
        // 570 frames is not yet enough, so the key still reads 0.
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerCash 3"));
        Play.Seconds(1f);
        Assert.Equal(250, PlayerPrefs.GetInt("PlayerCash 3"));
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerLevel 3"));
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentExp 3"));
        Assert.Equal(100, PlayerPrefs.GetInt("ExpForNextLevel 3"));
    }
}
