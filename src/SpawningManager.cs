using UnityEngine;

public class SpawningManager : MonoBehaviour
{
	public Transform[] SpawnPoints;
	
	void  Start()
	{
		float posX = GameMemory.GetFloat(CurrentGame.instance.CURRENT_GAME_ID, "LastPlayerPosX");
		// will be 0 if not stored
		float posY = GameMemory.GetFloat(CurrentGame.instance.CURRENT_GAME_ID, "LastPlayerPosY");
		// will be 0 if not stored
		float posZ = GameMemory.GetFloat(CurrentGame.instance.CURRENT_GAME_ID, "LastPlayerPosZ");
		Vector3 posVector = new Vector3(posX, posY, posZ);
		
		float posReturnBkX = GameMemory.GetFloat(CurrentGame.instance.CURRENT_GAME_ID, "PlayerReturnBkPosX");
		// will be 0 if not stored
		float posReturnBkY = GameMemory.GetFloat(CurrentGame.instance.CURRENT_GAME_ID, "PlayerReturnBkPosY");
		// will be 0 if not stored
		float posReturnBkZ = GameMemory.GetFloat(CurrentGame.instance.CURRENT_GAME_ID, "PlayerReturnBkPosZ");
		Vector3 posVectorReturnBk = new Vector3(posReturnBkX, posReturnBkY, posReturnBkZ);
		
		float posSleptX = GameMemory.GetFloat(CurrentGame.instance.CURRENT_GAME_ID, "PlayerSleptPosX");
		// will be 0 if not stored
		float posSleptY = GameMemory.GetFloat(CurrentGame.instance.CURRENT_GAME_ID, "PlayerSleptPosY");
		// will be 0 if not stored
		float posSleptZ = GameMemory.GetFloat(CurrentGame.instance.CURRENT_GAME_ID, "PlayerSleptPosZ");
		Vector3 posVectorSlept = new Vector3(posSleptX, posSleptY, posSleptZ);
		
		// Order of preference: return-back spot (used once and then zeroed), last saved spot,
		// slept spot, random spawn. A zero vector means unset, so a real spot exactly at the
		// origin counts as missing.
		Vector3 setPos = Vector3.zero;
		if (posVectorReturnBk != Vector3.zero) {
			
			setPos = posVectorReturnBk;
			
			GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "PlayerReturnBkPosX", 0f);
			GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "PlayerReturnBkPosY", 0f);
			GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "PlayerReturnBkPosZ", 0f);
		} else if (posVector != Vector3.zero) {
			setPos = posVector;
		} else if (posVectorSlept != Vector3.zero) {
			setPos = posVectorSlept;
		} else {
			setPos = GetRandomSpawnPoint();
		}
		
		float posReturnBkRotX = GameMemory.GetFloat(CurrentGame.instance.CURRENT_GAME_ID, "PlayerReturnBkRotX");
		// will be 0 if not stored
		float posReturnBkRotY = GameMemory.GetFloat(CurrentGame.instance.CURRENT_GAME_ID, "PlayerReturnBkRotY");
		// will be 0 if not stored
		float posReturnBkRotZ = GameMemory.GetFloat(CurrentGame.instance.CURRENT_GAME_ID, "PlayerReturnBkRotZ");
		Vector3 posVectorReturnBkRot = new Vector3(posReturnBkRotX, posReturnBkRotY, posReturnBkRotZ);
		// The return-back rotation is used whichever position won. When it is unset it reads as
		// zero, which gives the identity rotation.
		Camera.main.transform.rotation = Quaternion.Euler(posVectorReturnBkRot);
		GameObject.FindWithTag("Player").transform.rotation = Quaternion.Euler(posVectorReturnBkRot);
		
		//set position
		GameObject.FindWithTag("Player").transform.position = setPos;
	}
	
	//pick one of the first four spawn points at random
	Vector3 GetRandomSpawnPoint()
	{
		// The integer Range excludes 4, so this picks 0 to 3. SpawnPoints needs at least four
		// entries, and any beyond four are never used.
		int i = Random.Range(0, 4);
		return SpawnPoints[i].position;
	}
}
