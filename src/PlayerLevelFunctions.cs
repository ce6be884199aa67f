/*
 * Per-save skill levels and experience are stored in GameMemory under the skill name plus "Level"
 * or "Exp". AddPlayerExperience adds experience, doubling it while a double-experience window is
 * open, and shows the gain. It then calls CheckIfLeveledUp, which raises the level while the
 * experience is past the threshold from GetExperienceAtLevel.
 */
using UnityEngine;

public class PlayerLevelFunctions : MonoBehaviour
{
	public static string[] GetPlayerLevelNames()
	{
		string[] allSkills = {"Health", "Stamina", "Crafting", "Lumbering", "Mining", "Smelting", "Smithing", "Hunting", "Cooking"};
		return allSkills;
	}
	public static int GetPlayerLevel(string skill)
	{
		return GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, skill + "Level");
	}
	public static int GetPlayerExperience(string skill)
	{
		return GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, skill + "Exp");
	}
	public static int AddPlayerLevel(string skill, int amount)
	{
		int level = GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, skill + "Level");
		level = level + amount;
		GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, skill + "Level", level);
		
		return level;
	}
	public static int AddPlayerExperience(string skill, int amount)
	{
		float doubleExpTimeEnd = GameMemory.GetFloat(CurrentGame.instance.CURRENT_GAME_ID, "DoubleExpTimeEnd");
		bool wasDouble = false;
		
		// DoubleExpTimeEnd is compared with Time.time, the seconds since the game started. A
		// stored 0 means no window is open.
		if (doubleExpTimeEnd != 0 && doubleExpTimeEnd > Time.time)
		{
			amount *= 2;
			wasDouble = true;
		}
		
		int exp = GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, skill + "Exp");
		exp = exp + amount;
		GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, skill + "Exp", exp);
		
		// The text effect receives the amount after doubling.
		UIFunctions.DoEarnedExpTextEffect(skill, amount, wasDouble);
		CheckIfLeveledUp(skill);
		UIFunctions.UpdatePlayerLevelProgressBars();
		
		return exp;
	}
	
	public static void CheckIfLeveledUp(string skill)
	{
		// This cap is tested once, before the loop.
		if (GetPlayerLevel(skill) > 99)
		{
			return;
		}
		int nextLevelUpExp = GetExperienceAtLevel(GetPlayerLevel(skill) + 1);
		// The comparison is strict, so experience exactly equal to the threshold does not level
		// up. A chat message is posted for each level gained.
		while (GetPlayerExperience(skill) > nextLevelUpExp)
		{
			int level = AddPlayerLevel(skill, 1);
			nextLevelUpExp = GetExperienceAtLevel(GetPlayerLevel(skill) + 1);
			ChatFunctions.AddChatMessage("game", "You have trained " + skill + " to level " + level + "!");
		}
	}
	
	public static int GetExperienceAtLevel(int level)
	{
		float num = 0.0f;
        
		for (var lvl = 1; lvl < level; lvl++)
		{
			// lvl/7 is integer division, so the power of two only steps up every seven levels.
			num += Mathf.Floor(lvl + 300 * Mathf.Pow(2, lvl/7));
		}
		
		// Level 1 gives 0. Level 2 sums 1+300=301, floor(301/4)=75, times 1.2 is 90. Level 3 adds
		// 302 for 603, floor(603/4)=150, times 1.2 is 180.
		return (int)(Mathf.Floor(num / 4) * 1.2f);
	}
}
