/*
 * Slides a side panel into view and back out, horizontally from the left or right edge or
 * vertically from below. SlideOpen records direction and side, snaps the panel to its start point
 * and sets it sliding; Update then moves it each frame until it passes the end point and snaps
 * there. SlideClose sends it back to the start point, after which it is destroyed unless it is one
 * of the two named side panels. SlideOpen has to run before SlideClose, since only it assigns
 * cachedTransform.
 */
using UnityEngine;

public class PanelSlider : MonoBehaviour 
{
    public enum HorizVertical
    {
        None, 
        Vertical, 
        Horizontal
    }

    public enum PanelSide
    {
        None,
        Left,
        Right
    }

    public HorizVertical panelSlideDirection = HorizVertical.None;
    public PanelSide panelSide = PanelSide.None;
    float StartSlidingX;
    float StartSlidingY;

    float EndSlidingX;
    float EndSlidingY;

    public float SlideSpeed = 0.75f;

    Transform cachedTransform;
    /// <summary>
    /// True after SlideClose, sending the panel back toward its start point instead of its end
    /// point.
    /// </summary>
    bool isClosing;

    bool isSliding = false;

    /// <summary>
    /// Horizontal left panel: x runs from -0.305 off-screen to 0.244 open, a travel of about 0.549,
    /// which at the default 0.75 per second takes about 0.73 seconds.
    /// </summary>
    public float StartLeftXHoriz = -0.3049117f;
    public float EndLeftXHoriz = 0.2444372f;
    public float StartEndLeftYHoriz = 0.4216469f;

    /// <summary>
    /// Vertical panels of either side rise in y from -0.506 to 0.422 at twice SlideSpeed, so 0.928
    /// units at 1.5 per second, about 0.62 seconds.
    /// </summary>
    public float StartYVert = -0.5058507f;
    public float EndYVert = 0.4216469f;
    public float StartEndLeftXVert = 0.2444372f;

    /// <summary>
    /// Horizontal right panel mirrors the left, with x running from 1.345 off-screen down to 0.754
    /// open.
    /// </summary>
    public float StartRightXHoriz = 1.344794f;
    public float EndRightXHoriz = 0.7536546f;
    public float StartEndRightYHoriz = 0.4216469f;

    public float StartRightYVert = -0.5058507f;
    public float EndRightYVert = 0.4216469f;
    public float StartEndRightXVert = 0.7536546f;

    void Start()
    {

    }
	// Update is called once per frame
	void Update () 
    {
        // Nothing moves until SlideOpen or SlideClose sets isSliding; with direction or side None
        // the flag stays set but no branch acts.
        if (isSliding)
        {
            if (panelSlideDirection == HorizVertical.Horizontal)
            {
                if(isClosing)
                {
                    if (panelSide == PanelSide.Left)
                    {
                        // The bound is tested before moving, so the panel overshoots by at most
                        // one frame's step and is then snapped back onto the start x.
                        if (cachedTransform.position.x < StartLeftXHoriz)
                        {
                            cachedTransform.position = new Vector3(StartLeftXHoriz, cachedTransform.position.y, cachedTransform.position.z);
                            isSliding = false;
                            // Panels named LeftSidePanel or RightSidePanel stay in the scene after
                            // closing and can be opened again; any other panel is destroyed once
                            // closed.
                            if(transform.name != "LeftSidePanel" &&
                               transform.name != "RightSidePanel")
                                Destroy(gameObject);
                        }
                        else
                            cachedTransform.Translate(Vector3.left * SlideSpeed * Time.deltaTime);
                    }
                    else if (panelSide == PanelSide.Right)
                    {
                        if (cachedTransform.position.x > StartRightXHoriz)
                        {
                            cachedTransform.position = new Vector3(StartRightXHoriz, cachedTransform.position.y, cachedTransform.position.z);
                            isSliding = false;
                            if (transform.name != "LeftSidePanel" &&
                                    transform.name != "RightSidePanel")
                                Destroy(gameObject);
                        }
                        else
                            cachedTransform.Translate(Vector3.right * SlideSpeed * Time.deltaTime);
                    }
                }
                else if (panelSide == PanelSide.Left)
                {
                    // Opening from the left moves right until x passes the open bound, then snaps
                    // onto it.
                    if (cachedTransform.position.x > EndLeftXHoriz)
                    {
                        cachedTransform.position = new Vector3(EndLeftXHoriz, cachedTransform.position.y, cachedTransform.position.z);
                        isSliding = false;
                    }
                    else
                        cachedTransform.Translate(Vector3.right * SlideSpeed * Time.deltaTime);
                }
                else if (panelSide == PanelSide.Right)
                {
                    // Opening from the right moves left, so the comparison is reversed.
                    if (cachedTransform.position.x < EndRightXHoriz)
                    {
                        cachedTransform.position = new Vector3(EndRightXHoriz, cachedTransform.position.y, cachedTransform.position.z);
                        isSliding = false;
                    }
                    else
                        cachedTransform.Translate(Vector3.left * SlideSpeed * Time.deltaTime);
                }
            }
            else if (panelSlideDirection == HorizVertical.Vertical)
            {
                if (isClosing)
                {
                    if (panelSide == PanelSide.Left)
                    {
                        // Both sides close downward to the same StartYVert; only their x differs.
                        if (cachedTransform.position.y < StartYVert)
                        {
                            cachedTransform.position = new Vector3(cachedTransform.position.x, StartYVert, cachedTransform.position.z);
                            isSliding = false;
                            if (transform.name != "LeftSidePanel" &&
                                    transform.name != "RightSidePanel")
                                Destroy(gameObject);
                        }
                        else
                            cachedTransform.Translate(Vector3.down * (SlideSpeed * 2.0f) * Time.deltaTime);
                    }
                    else if (panelSide == PanelSide.Right)
                    {
                        if (cachedTransform.position.y < StartYVert)
                        {
                            cachedTransform.position = new Vector3(cachedTransform.position.x, StartYVert, cachedTransform.position.z);
                            isSliding = false;
                            if (transform.name != "LeftSidePanel" &&
                                    transform.name != "RightSidePanel")
                                Destroy(gameObject);
                        }
                        else
                            cachedTransform.Translate(Vector3.down * (SlideSpeed * 2.0f) * Time.deltaTime);
                    }
                }
                else if (panelSide == PanelSide.Left)
                {
                    if (cachedTransform.position.y > EndYVert)
                    {
                        cachedTransform.position = new Vector3(cachedTransform.position.x, EndYVert, cachedTransform.position.z);
                        isSliding = false;
                    }
                    else
                        cachedTransform.Translate(Vector3.up * (SlideSpeed * 2.0f) * Time.deltaTime);
                }
                else if (panelSide == PanelSide.Right)
                {
                    if (cachedTransform.position.y > EndYVert)
                    {
                        cachedTransform.position = new Vector3(cachedTransform.position.x, EndYVert, cachedTransform.position.z);
                        isSliding = false;
                    }
                    else
                        cachedTransform.Translate(Vector3.up * (SlideSpeed * 2.0f) * Time.deltaTime);
                }
            }
        }
	}

    public void SlideOpen(HorizVertical _horizVertical, PanelSide _panelSide)
    {
        cachedTransform = transform;
        isSliding = true;
        isClosing = false;

        // Stored so Update knows which branch to run for both the opening slide and the later
        // closing one.
        panelSlideDirection = _horizVertical;
        panelSide = _panelSide;

        if (panelSlideDirection == HorizVertical.Horizontal)
        {
            if (_panelSide == PanelSide.Left)
            {
                StartSlidingX = StartLeftXHoriz;
                EndSlidingX = EndLeftXHoriz;

                StartSlidingY = StartEndLeftYHoriz;
                // Horizontal slides keep y fixed, so start and end y are the same value.
                EndSlidingY = StartEndLeftYHoriz;
            }
            else if (_panelSide == PanelSide.Right)
            {
                StartSlidingX = StartRightXHoriz;
                EndSlidingX = EndRightXHoriz;

                StartSlidingY = StartEndRightYHoriz;
                EndSlidingY = StartEndRightYHoriz;
            }
        }
        else if (panelSlideDirection == HorizVertical.Vertical)
        {
            if (_panelSide == PanelSide.Left)
            {
                StartSlidingX = StartEndLeftXVert;
                // Vertical slides keep x fixed at the side's column, and both sides share the same
                // y range.
                EndSlidingX = StartEndLeftXVert;

                StartSlidingY = StartYVert;
                EndSlidingY = EndYVert;
            }
            else if (_panelSide == PanelSide.Right)
            {
                StartSlidingX = StartEndRightXVert;
                EndSlidingX = StartEndRightXVert;

                StartSlidingY = StartYVert;
                EndSlidingY = EndYVert;
            }
        }

        // Snaps to the start point before sliding, keeping z; if direction or side is None, the
        // previous or default zero start values are used.
        cachedTransform.position = new Vector3(StartSlidingX, StartSlidingY, cachedTransform.position.z);
    }

    public void SlideClose()
    {
        // Leaves direction, side and position as they are, so closing runs back from wherever the
        // panel currently sits.
        isClosing = true;
        isSliding = true;
    }
}
