using UnityEngine;

/// <summary>
/// Closes a window or overlap window: it shrinks away, the reverse of WindowOpenEffect, and is
/// then destroyed.
/// </summary>
public class WindowSlider : MonoBehaviour
{
    public float shrinkSpeed = 3f;

    bool isClosing;

    void Update()
    {
        if (isClosing)
        {
            // From scale 1 this takes about 0.3 s at the default speed.
            transform.localScale -= Vector3.one * Time.deltaTime * shrinkSpeed;
            if (transform.localScale.x < 0.1f)
            {
                Destroy(gameObject);
            }
        }
    }

    public void SlideClose()
    {
        isClosing = true;
    }
}
