/*
 * Grows the object's scale evenly on all axes at shrinkSpeed per second, starting from its current
 * scale, until x passes targetScale; then it snaps every axis to targetScale and stops.
 */
using UnityEngine;

public class WindowOpenEffect : MonoBehaviour {

    private bool expanding;
    public bool shrinking;

    private float startScale = 0.1f;
    public float targetScale = 1f;

    public float shrinkSpeed = 2f;

    void Start()
    {
        expanding = true;
    }
	
    void ButtonAction()
    {
    }

	void Update () 
    {
        if(expanding)
        {
            transform.localScale += Vector3.one*Time.deltaTime * shrinkSpeed;

            if (transform.localScale.x > targetScale)
            {
                transform.localScale = Vector3.one * targetScale;
                expanding = false;
            }
        }
	}
}
