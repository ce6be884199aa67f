/*
 * Caches string, int and float values in process-wide static dictionaries, keyed by variable name
 * plus game ID, and copies them to PlayerPrefs on a timer. A read that misses the cache falls back
 * to PlayerPrefs and stores the result, so later reads and every Set touch only the dictionaries
 * until SyncStorage runs. The static Set and Get methods work without an instance, but the timed
 * sync in Update needs an active component in the scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameMemory : MonoBehaviour
{
    /// <summary>
    /// There is one dictionary per value type, so the same key can hold separate string, int and
    /// float entries; every instance and scene shares them.
    /// </summary>
    public static Dictionary<string, string> stringVariables = new Dictionary<string,string>();
    public static Dictionary<string, int> intVariables = new Dictionary<string,int>();
    public static Dictionary<string, float> floatVariables = new Dictionary<string, float>();

    private float nextSyncTime;

    private void Start()
    {
        // The first sync comes 10 seconds after Start, and Update spaces later ones 60 seconds
        // apart.
        nextSyncTime = Time.time + 10f;
    }

    // cause I cannot pass a Dictionary to prefs,
    // I have to save the current games progress locally into gamememory first

    // $ For string variables

    public static void Set(string currentGameID, string _variableName, string _value)
    {
        // A non-empty ID is appended after a space, so "PlayerLevel" in game "3" becomes the key
        // "PlayerLevel 3". An empty ID leaves the bare name, and a null ID gives the name plus a
        // trailing space. Every Set and Get builds keys this same way.
        if(currentGameID != string.Empty)
        {
            _variableName = _variableName + " " + currentGameID;
        }
        if(stringVariables.ContainsKey(_variableName))
        {
            stringVariables[_variableName] = _value;
        }
        else
        {
            stringVariables.Add(_variableName, _value);
        }
    }
    // $ For int variables
    public static void Set(string currentGameID, string _variableName, int _value)
    {
        if (currentGameID != string.Empty)
        {
            _variableName = _variableName + " " + currentGameID;
        }
        if (intVariables.ContainsKey(_variableName))
        {
            intVariables[_variableName] = _value;
        }
        else
        {
            intVariables.Add(_variableName, _value);
        }
    }

    // $ For float variables
    public static void Set(string currentGameID, string _variableName, float _value)
    {
        if (currentGameID != string.Empty)
        {
            _variableName = _variableName + " " + currentGameID;
        }
        if (floatVariables.ContainsKey(_variableName))
        {
            floatVariables[_variableName] = _value;
        }
        else
        {
            floatVariables.Add(_variableName, _value);
        }
    }

    // get variables from memory
    public static string GetString(string currentGameID, string _variableName)
    {
        if (currentGameID != string.Empty)
        {
            _variableName = _variableName + " " + currentGameID;
        }
        string tmp_string;
        // On a miss the PlayerPrefs value is cached even when the key is absent there, so a
        // missing key is remembered as the empty string until it is Set.
        if(!stringVariables.TryGetValue(_variableName, out tmp_string))
        {
            tmp_string = PlayerPrefs.GetString(_variableName);
            stringVariables.Add(_variableName, tmp_string);
            return tmp_string;
        }
        else
        {
            return tmp_string;
        }
    }
    public static int GetInt(string currentGameID, string _variableName)
    {
        if (currentGameID != string.Empty)
        {
            _variableName = _variableName + " " + currentGameID;
        }
        int tmp_int;
        // A missing key yields 0 and that 0 is cached; callers such as GameManager treat 0 or
        // below as not yet stored.
        if (!intVariables.TryGetValue(_variableName, out tmp_int))
        {
            tmp_int = PlayerPrefs.GetInt(_variableName);
            intVariables.Add(_variableName, tmp_int);
            return tmp_int;
        }
        else
        {
            return tmp_int;
        }
    }
    public static float GetFloat(string currentGameID, string _variableName)
    {
        if (currentGameID != string.Empty)
        {
            _variableName = _variableName + " " + currentGameID;
        }
        float tmp_float;
        if(!floatVariables.TryGetValue(_variableName, out tmp_float))
        {
            tmp_float = PlayerPrefs.GetFloat(_variableName);
            floatVariables.Add(_variableName, tmp_float);
            return tmp_float;
        }
        else
        {
            return tmp_float;
        }
    }

    // Sync local game variables with idle playerprefs
    void Update()
    {
        if(Time.time > nextSyncTime)
        {
            SyncStorage();

            nextSyncTime = Time.time + 60f;
        }
    }


    

    // $ SyncStorage
    // Move all variables temporarily stored in Game Memory to PlayerPrefs
    public static void SyncStorage()
    {

        // string variables
        foreach(KeyValuePair<string,string> kvp in stringVariables)
        {
            PlayerPrefs.SetString(kvp.Key, kvp.Value);
        }

        // int variables
        foreach(KeyValuePair<string,int> kvp in intVariables)
        {
            PlayerPrefs.SetInt(kvp.Key, kvp.Value);
        }
        // float variables
        foreach (KeyValuePair<string, float> kvp in floatVariables)
        {
            PlayerPrefs.SetFloat(kvp.Key, kvp.Value);
        }
    }
}
