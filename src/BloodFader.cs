/*
 * Fades a child GUI texture between opaque white, clear and black, and destroys its own game
 * object five seconds after it wakes. Awake starts the fade to clear, StartFadingBlack switches
 * direction, and Update steps whichever fade flag is set.
 */
using UnityEngine;

public class BloodFader : MonoBehaviour 
{
    GUITexture texture;
    bool fadingClear;
    bool fadingBlack;

    float fadeSpeed = 0.1f;

    bool sceneStarting = true;

    float timeToDie;

    void Awake()
    {
        // The lifetime is fixed at wake-up, and Update destroys the object once it passes,
        // whatever fade is still running.
        timeToDie = Time.time + 5.0f;

        texture = transform.GetChild(0).GetComponent<GUITexture>();

        StartFadingClear();
    }

    void Start()
    {

    }



    public void StartFadingClear()
    {
        texture.color = Color.white;
        fadeSpeed = 0.5f;
        fadingClear = true;
        fadingBlack = false;
    }

    public void StartFadingBlack()
    {
        texture.color = Color.clear;
        fadeSpeed = 0.2f;
        fadingClear = false;
        fadingBlack = true;
    }

    void Update()
    {
        if (fadingBlack)
        {
            FadeToBlack();
        }
        else if (fadingClear)
        {
            FadeToClear();
        }

        if (timeToDie < Time.time)
        {
            Destroy(gameObject);
        }
    }
    void FadeToClear()
    {
        GUI.color = Color.black;
        // Each frame closes fadeSpeed times deltaTime of the remaining gap, so at 0.5 and 60
        // frames per second about 0.8 percent.
        texture.color = Color.Lerp(texture.color, Color.clear, fadeSpeed * Time.deltaTime);
    }

    void FadeToBlack()
    {
        GUI.color = Color.clear;
        texture.color = Color.Lerp(texture.color, Color.black, fadeSpeed * Time.deltaTime);
    }

}// End of class
