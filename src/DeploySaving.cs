using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps placed objects under the key "Deploys " + level number, one record a deploy,
/// "id;prefab name;x;y;z;euler x;euler y;euler z", records split by '|'. The one DeploySaving with
/// LoadsSavedDeploys set, on a world object, places every saved deploy again when the world loads.
/// </summary>
public class DeploySaving : MonoBehaviour
{
	public bool LoadsSavedDeploys = false;

	public int DeployID = 0;

	void Start()
	{
		if(!LoadsSavedDeploys)
		{
			return;
		}
		foreach(string record in GetRecords())
		{
			string[] fields = record.Split(';');
			GameObject prefab = Resources.Load("Prefabs/Deployed/" + fields[1], typeof(GameObject)) as GameObject;
			if(prefab != null)
			{
				GameObject placed = Instantiate(prefab) as GameObject;
				placed.transform.position = new Vector3(float.Parse(fields[2]), float.Parse(fields[3]), float.Parse(fields[4]));
				placed.transform.rotation = Quaternion.Euler(float.Parse(fields[5]), float.Parse(fields[6]), float.Parse(fields[7]));
				placed.GetComponent<DeploySaving>().SetDeployID(int.Parse(fields[0]));
				placed.BroadcastMessage("ActivateInworldObject", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	/// <summary>
	/// An empty name saves the object's own name, which is its prefab's name.
	/// </summary>
	public void SaveNewDeploy(string _prefabName)
	{
		if(_prefabName == string.Empty)
		{
			_prefabName = gameObject.name.Replace("(Clone)", string.Empty);
		}
		int id = GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, "DeployLastID") + 1;
		GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "DeployLastID", id);
		SetDeployID(id);

		Vector3 pos = transform.position;
		Vector3 rot = transform.eulerAngles;
		List<string> records = GetRecords();
		records.Add(id + ";" + _prefabName + ";" + pos.x + ";" + pos.y + ";" + pos.z + ";" + rot.x + ";" + rot.y + ";" + rot.z);
		SetRecords(records);
	}

	public void KillDeploy()
	{
		List<string> records = GetRecords();
		records.RemoveAll(record => record.Split(';')[0] == DeployID.ToString());
		SetRecords(records);
	}

	/// <summary>
	/// A placed crate keeps its contents under its deploy id, so it finds them again after a load.
	/// </summary>
	void SetDeployID(int _id)
	{
		DeployID = _id;
		if(GetComponent<Item_Crate>() != null)
		{
			GetComponent<Item_Crate>().CrateID = _id;
		}
	}

	List<string> GetRecords()
	{
		string saved = GameMemory.GetString(CurrentGame.instance.CURRENT_GAME_ID, "Deploys " + Application.loadedLevel);
		if(saved == string.Empty)
		{
			return new List<string>();
		}
		return new List<string>(saved.Split('|'));
	}

	void SetRecords(List<string> _records)
	{
		GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "Deploys " + Application.loadedLevel, string.Join("|", _records.ToArray()));
	}
}
