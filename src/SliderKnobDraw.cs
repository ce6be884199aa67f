/*
 * Settings slider knob for draw distance, camera sensitivity or one of three volumes, chosen by
 * the part of the object's name after the first underscore. One second after Start it loads the
 * stored value and places the knob at x = 0.34 + value × 0.37. Dragging moves it in LateUpdate,
 * and on release Update turns the position back into a value and hands it to the SettingsManager.
 * Unlike SliderKnob, it is not repositioned while idle and reports only on release.
 */
using UnityEngine;

public class SliderKnobDraw : MonoBehaviour {
	
	public float MinDragX;
    public float MaxDragX;

    bool isDragging;

    float lastXPos;

    float currValue;

    string splitName;

    float timeToLoad;

    Transform _trans;

	// Use this for initialization
	void Start () 
    {
        // The load waits one second after Start; -1 later marks it as done so it runs only once.
        timeToLoad = Time.time + 1.0f;
        _trans = transform;
	}

	void Update () 
    {
        if (Time.time > timeToLoad && timeToLoad != -1.0f)
        {
            timeToLoad = -1.0f;

            // The name needs at least one underscore, and element 1 is the token after the first
            // one, so a name such as Knob_SFXVolume yields SFXVolume.
            splitName = transform.name.Split('_')[1];
            if (splitName == "DrawDistance")
            {
                currValue = GameMemory.GetFloat(string.Empty, "DrawDistance");
            }
            else if (splitName == "CameraSensitivity")
            {
                // The camera slider reads the AimSensitivity key, the same key SliderKnob stores.
                currValue = GameMemory.GetFloat(string.Empty, "AimSensitivity");
            }
            else if (splitName == "AmbienceVolume")
            {
                currValue = GameMemory.GetFloat(string.Empty, "AmbienceVolume");
            }
            else if (splitName == "SecondaryAmbienceVolume")
            {
                currValue = GameMemory.GetFloat(string.Empty, "SecondaryAmbienceVolume");
            }
            else if (splitName == "SFXVolume")
            {
                currValue = GameMemory.GetFloat(string.Empty, "SFXVolume");
            }
            // An unmatched name leaves currValue at 0, putting the knob at 0.34; a value of 1 puts
            // it at 0.71.
            float _dragDistance = (0.34f + (currValue) * 0.37f);
            _trans.position = new Vector3(_dragDistance, transform.position.y, transform.position.z);
        }
        // A drag can begin before the load, in which case the load then moves the knob to the
        // stored position.
        if (Input.GetMouseButtonDown(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition))
        {
            lastXPos = Input.mousePosition.x;
            isDragging = true;
        }
        // Only a release that ends a drag on this knob writes a value; before the load, splitName
        // is null and no branch matches.
        if (Input.GetMouseButtonUp(0) && isDragging)
        {
            isDragging = false;
            float _newValue = transform.position.x;
            // value = (x - 0.34) / 0.37, the inverse of the load, so x 0.5 gives 0.43.
            float _clampedValue = (_newValue - 0.34f) / 0.37f;
            currValue = _clampedValue;

            if (splitName == "DrawDistance")
            {
                if (Application.loadedLevel > 1)
                {
                    // In levels above index 1 the camera draw distance is value × 2000 + 50, so
                    // 0.5 gives 1050.
                    Camera.main.GetComponent<OrbitCamera>().SetDrawDistance(_clampedValue * 2000.0f + 50.0f);
                }
                // Each branch does nothing when no _SettingsManager object is in the scene.
                if (GameObject.Find("_SettingsManager") != null)
                {
                    GameObject.Find("_SettingsManager").GetComponent<SettingsManager>().SetDrawDistance(_clampedValue, true);
                }
            }
            else if (splitName == "CameraSensitivity")
            {
                if (GameObject.Find("_SettingsManager") != null)
                {
                    GameObject.Find("_SettingsManager").GetComponent<SettingsManager>().SetMouseSensitivity(currValue, true);
                }
            }
            else if (splitName == "AmbienceVolume")
            {
                if (GameObject.Find("_SettingsManager") != null)
                {
                    GameObject.Find("_SettingsManager").GetComponent<SettingsManager>().SetAmbienceVolume(currValue, true);
                }
            }
            else if (splitName == "SecondaryAmbienceVolume")
            {
                if (GameObject.Find("_SettingsManager") != null)
                {
                    GameObject.Find("_SettingsManager").GetComponent<SettingsManager>().SetSecondaryAmbienceVolume(currValue, true);
                }
            }
            else if (splitName == "SFXVolume")
            {
                if (GameObject.Find("_SettingsManager") != null)
                {
                    GameObject.Find("_SettingsManager").GetComponent<SettingsManager>().SetSFXVolume(currValue, true);
                }
            }
        }
	}

    void LateUpdate()
    {
        

        if (isDragging)
        {
            Vector3 mousePos = new Vector3(Input.mousePosition.x, transform.position.y, 11.218f);

            float length = 0;
            float direction = 0;

            if (mousePos.x > lastXPos)
            {
                length = mousePos.x - lastXPos;
                direction = 1f;
            }
            else if (mousePos.x < lastXPos)
            {
                length = lastXPos - mousePos.x;
                direction = -1f;
            }

            float offset = 0;
            if (direction == -1f)
            {
                offset = -length;
            }
            else if (direction == 1f)
            {
                offset = length;
            }
            // Pixel movement is divided by Screen.width, so a 96 pixel move on a 1920 wide screen
            // shifts the knob 0.05 before clamping.
            offset /= Screen.width;

            _trans.Translate(new Vector3(offset, 0, 0));

            lastXPos = Input.mousePosition.x;

            float newXPos = _trans.position.x;
            if (newXPos < MinDragX)
                newXPos = MinDragX;
            else if (newXPos > MaxDragX)
                newXPos = MaxDragX;
            _trans.position = new Vector3(newXPos, _trans.position.y, _trans.position.z);
        }
    }

}
