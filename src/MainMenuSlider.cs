/*
 * Slides a main menu panel along x between a shown position at 0 and a hidden one at 1, enabling
 * the logo only while opening. Awake shows either the free or the paid menu object from the
 * _Manager's MainMenuManager flag. SlideOpen or SlideClose set the direction, and Update moves the
 * panel until it passes its bound.
 */
using UnityEngine;

public class MainMenuSlider : MonoBehaviour {

    public Vector3 visiblePos;
    public Vector3 hiddenPos;
    Transform cachedTransform;
    bool isSliding;
    bool slidingToHidden;

    public float SlideSpeed = 0.75f;

    public GameObject FreeMenuObject;
    public GameObject PaidMenuObject;

    void Awake()
    {
        // Requires an object named _Manager with a MainMenuManager in the scene at wake-up.
        bool isFreeGame = GameObject.Find("_Manager").GetComponent<MainMenuManager>().IS_FREE_GAME;
		if(isFreeGame)
		{
			FreeMenuObject.SetActive(true);
			PaidMenuObject.SetActive(false);
		}
        else{
			FreeMenuObject.SetActive(false);
			PaidMenuObject.SetActive(true);
		}
    }
    void Start()
    {
        cachedTransform = transform;
    }
	// Update is called once per frame
	void Update () 
    {
        if (isSliding)
        {
            if (slidingToHidden)
            {
                // Moves one unit per second, so a full slide from 0 to 1 takes about a second.
                cachedTransform.Translate(Vector3.right * Time.deltaTime * 1.0f);
                if (cachedTransform.position.x > 1.0f)
                {
                    // The snap also resets y and z to zero.
                    cachedTransform.position = new Vector3(1, 0, 0);
                    isSliding = false;
                }
            }
            else
            {
                cachedTransform.Translate(Vector3.left * Time.deltaTime * 1.0f);
                if (cachedTransform.position.x < 0.0f)
                {
                    cachedTransform.position = new Vector3(0, 0, 0);
                    isSliding = false;
                }
            }
        }
	}

    public void SlideOpen()
    {
        GameObject.Find("Logo").GetComponent<GUITexture>().enabled = true;
        isSliding = true;
        slidingToHidden = false;
    }

    public void SlideClose()
    {
        GameObject.Find("Logo").GetComponent<GUITexture>().enabled = false;
        isSliding = true;
        slidingToHidden = true;
    }
}
