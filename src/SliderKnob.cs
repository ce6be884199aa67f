/*
 * Draggable knob that sets aim sensitivity from its x position. Update starts a drag when the
 * mouse goes down on the knob's GUI texture and ends it on a release; LateUpdate then moves the
 * knob with the mouse, clamps it and saves the value through Moved. When idle, the knob is placed
 * from the stored value every frame, at x = 0.25 + value × 0.5.
 */
using Opencoding.Console;
using Opencoding.CommandHandlers;
using UnityEngine;

public class SliderKnob : MonoBehaviour 
{
    public float MinDragX;
    public float MaxDragX;

    bool isDragging;

    float lastXPos;

    float currValue;

    void Awake()
    {
        currValue = GameMemory.GetFloat(string.Empty, "AimSensitivity");
    }

	// Update is called once per frame
	void Update () 
    {
        if (Input.GetMouseButtonDown(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition))
        {
                lastXPos = Input.mousePosition.x;
                isDragging = true;
        }
        // Releasing the button anywhere ends the drag, even away from the knob.
        if (Input.GetMouseButtonUp(0))
        {
            isDragging = false;
        }
	}

    void LateUpdate()
    {
        Transform _trans = transform;

        if (isDragging)
        {
            Vector3 mousePos = new Vector3(Input.mousePosition.x, transform.position.y, 11.218f);

            float length = 0;
            float direction = 0;

            // The branches reduce to offset = current mouse x minus last mouse x; divided by
            // Screen.width, a 96 pixel move on a 1920 wide screen shifts the knob 0.05.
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
            offset /= Screen.width;

            _trans.Translate(new Vector3(offset, 0, 0));

            lastXPos = Input.mousePosition.x;

            float newXPos = _trans.position.x;
            if (newXPos < MinDragX)
                newXPos = MinDragX;
            else if (newXPos > MaxDragX)
                newXPos = MaxDragX;
            _trans.position = new Vector3(newXPos, _trans.position.y, _trans.position.z);

            Moved();

        }
        else
        {
            float _dragDistance = (0.25f + (currValue) * 0.5f);
            _trans.position = new Vector3(_dragDistance, _trans.position.y, _trans.position.z);
        }
    }

    void Moved()
    {
        float _newPos = transform.position.x;
        // Inverse of the idle placement, so x 0.5 gives 0.5 and x 0.75 gives 1.
        float _clampedValue = (_newPos - 0.25f) * 2.0f;
        currValue = _clampedValue;

        GameMemory.Set(string.Empty, "AimSensitivity", _clampedValue);
        // The value is saved on every dragged frame, but the camera is only updated in levels
        // above index 1.
        if (Application.loadedLevel > 1)
        {
            
            Debug.Log("setSensitivity");
            Camera.main.GetComponent<OrbitCamera>().SetSensitivity(_clampedValue);
        }
    }
}
