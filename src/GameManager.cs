/*
 * Loads the player's energy, cash, level, experience and experience threshold for the current game
 * from GameMemory when the object wakes. For level and experience values, a stored value of zero
 * or below is replaced by a default, and that default is written back to GameMemory.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{

    public int PlayerEnergy = 0;
    public int PlayerCash = 0;
    public int PlayerLevel = 0;
    /// <summary>
    /// Awake always replaces this initializer: CurrentExp ends up as the stored positive value or
    /// 1. The fallback reaches PlayerPrefs only at GameMemory's next sync.
    /// </summary>
    public int CurrentExp = 2;
    public int ExpForNextLevel = 100;

    /// <summary>
    /// Each key is read twice, and the second GetInt is served from GameMemory's cache. Energy and
    /// cash keep their field values when the stored number is 0 or below, and a key missing from
    /// PlayerPrefs reads as 0.
    /// </summary>
    void Awake()
    {
        // Get player energy
        if(GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, "PlayerEnergy") > 0)
        {
            PlayerEnergy = GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, "PlayerEnergy");
        }

        // Get player cash
        if(GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, "PlayerCash") > 0)
        {
            PlayerCash = GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, "PlayerCash");
        }

        // Get player level
        if (GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, "PlayerLevel") > 0)
        {
            PlayerLevel = GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, "PlayerLevel");
        }
        else
        {
            PlayerLevel = 1;
            GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "PlayerLevel", PlayerLevel);
        }

        // Get player Current experience
        if (GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, "CurrentExp") > 0)
        {
            CurrentExp = GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, "CurrentExp");
        }
        else
        {
            CurrentExp = 1;
            GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "CurrentExp", CurrentExp);
        }

        // Get player next level experience
        if (GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, "ExpForNextLevel") > 0)
        {
            ExpForNextLevel = GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, "ExpForNextLevel");
        }
        else
        {
            ExpForNextLevel = 100;
            GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "ExpForNextLevel", ExpForNextLevel);
        }


    }

}
