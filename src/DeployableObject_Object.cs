/*
 * Places a preview of a deployable object in front of the player and tints it red while it
 * overlaps anything not on an ignore list. Each frame, Update turns the object to the player's
 * heading rounded to 90 degrees and puts it DistanceFromPlayer ahead on a 0.25 grid. It then
 * rebuilds the world-space corners of the mesh bounds and raises the object in 0.25 steps until
 * every bottom corner is at or above the height SampleAnyHeight reports. The trigger callbacks
 * count blocking overlaps in blockingOverlaps. Both the trigger callbacks and Update set the
 * inherited isPlacable and lastSnapped pose.
 */
using UnityEngine;

public class DeployableObject_Object : DeployableObjectController
{
	private Transform _transform;
	private Transform playerTransform;

	/// <summary>
	/// Distance along the player's forward vector at which the preview is placed, before grid
	/// rounding.
	/// </summary>
	public float DistanceFromPlayer;

	/// <summary>
	/// Divisor for the bounds' y extent at the four top corners; a value of 2 puts them halfway
	/// between the centre and the real top.
	/// </summary>
	public float TopBoundMultiplier;

	private Vector3 v3FrontTopLeft;

	private Vector3 v3FrontTopRight;

	private Vector3 v3FrontBottomLeft;

	private Vector3 v3FrontBottomRight;

	private Vector3 v3BackTopLeft;

	private Vector3 v3BackTopRight;

	private Vector3 v3BackBottomLeft;

	private Vector3 v3BackBottomRight;

	private Color color = Color.green;

	/// <summary>
	/// Number of non-ignored colliders currently inside the trigger; OnTriggerExit only restores
	/// placement once this drops to zero or below.
	/// </summary>
	private int blockingOverlaps;

	void Start ()
	{
		_transform = transform;

		playerTransform = GameObject.FindWithTag("Player").transform;
	}

	/// <summary>
	/// Any collider whose name and tag are not on the ignore list blocks placement. The object's
	/// own renderer is tinted red if it is enabled; otherwise each enabled child renderer is
	/// tinted.
	/// </summary>
	void OnTriggerEnter (Collider _collider)
	{
		if (_collider.name != "PlayerHitCollider" && _collider.name != "WorldFloor" &&
		   _collider.name != "Landscape" && _collider.name != "FoundationWallBox" && _collider.tag != "BuildingFoundation") {
			isPlacable = false;	
			blockingOverlaps++;

			if (GetComponent<Renderer>().enabled) {
				GetComponent<Renderer>().material.color = Color.red;
			} else {
				for (int i = 0; i < _transform.childCount; i++) {
					Renderer currentRenderer = transform.GetChild (i).GetComponent<Renderer> ();
					
					if (currentRenderer != null && currentRenderer.enabled) {
						transform.GetChild (i).GetComponent<Renderer> ().material.color = Color.red;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Uses the same ignore list as OnTriggerEnter. When the last blocking overlap ends, it restores
	/// white and records the pose at that moment.
	/// </summary>
	void OnTriggerExit (Collider _collider)
	{
		// Because of short-circuit evaluation, the counter is only decremented for colliders that
		// pass the ignore checks, matching the increments in OnTriggerEnter.
		if (_collider.name != "PlayerHitCollider" && _collider.name != "WorldFloor" &&
		   _collider.name != "Landscape" && _collider.name != "FoundationWallBox" && _collider.tag != "BuildingFoundation" &&
		   --blockingOverlaps <= 0) {
			isPlacable = true;	
			if (GetComponent<Renderer>().enabled) {
				GetComponent<Renderer>().material.color = Color.white;
			} else {
				for (int i = 0; i < _transform.childCount; i++) {
					Renderer currentRenderer = transform.GetChild (i).GetComponent<Renderer> ();
					
					if (currentRenderer != null && currentRenderer.enabled) {
						transform.GetChild (i).GetComponent<Renderer> ().material.color = Color.white;
					}
				}
			}
			lastSnappedPosition = _transform.position;
			lastSnappedRotation = _transform.rotation;
		}
	}

	void Update ()
	{
		// Each Euler angle snaps to the nearest multiple of 90; for example, a yaw of 130 gives
		// 130/90 = 1.44, which rounds to 1, so the yaw becomes 90.
		Vector3 playerRotationRounded = playerTransform.eulerAngles;
		playerRotationRounded.x = Mathf.Round (playerRotationRounded.x / 90) * 90;
		playerRotationRounded.y = Mathf.Round (playerRotationRounded.y / 90) * 90;
		playerRotationRounded.z = Mathf.Round (playerRotationRounded.z / 90) * 90;
		_transform.eulerAngles = playerRotationRounded;

		Vector3 snappedPosition;
		
		snappedPosition = new Vector3 (_transform.position.x,
		                               SampleAnyHeight (_transform.position),
		                               _transform.position.z);
		
		_transform.position = snappedPosition;
		
		// The position is recomputed from the player, so the final placement comes from this point
		// and not from the height set just above.
		snappedPosition = playerTransform.position + playerTransform.forward * DistanceFromPlayer;
		
		// Rounding to quarter units: 3.13 * 4 = 12.52, which rounds to 13, and 13 / 4 = 3.25.
		float xSnappedPosition = Mathf.Round (snappedPosition.x * 4) / 4;
		float ySnappedPosition = Mathf.Round (snappedPosition.y * 4) / 4;
		float zSnappedPosition = Mathf.Round (snappedPosition.z * 4) / 4;
		
		_transform.position = new Vector3 (xSnappedPosition, ySnappedPosition, zSnappedPosition);

		// The corners must be computed at the new pose before the floor check reads them.
		CalcPositons ();
		CheckTopFacesAboveFloor ();
		DrawBox ();
		lastSnappedPosition = _transform.position;
		lastSnappedRotation = _transform.rotation;
	}

	/// <summary>
	/// Builds the eight corners of the mesh's local bounds and converts them to world space with
	/// the object's transform. The top corners are lowered by TopBoundMultiplier; for example,
	/// centre y 0 with extent 1 and a multiplier of 2 gives a top y of 0.5.
	/// </summary>
	void CalcPositons ()
	{
		// Assumes that the gameobject has a mesh		
		Bounds bounds = GetComponent<MeshFilter> ().mesh.bounds;

		
		Vector3 center = bounds.center;
		Vector3 ext = bounds.extents;				
		
		v3FrontTopLeft = new Vector3 (center.x - ext.x, center.y + ext.y/TopBoundMultiplier, center.z - ext.z);  // Front top left corner
		v3FrontTopRight = new Vector3 (center.x + ext.x, center.y + ext.y/TopBoundMultiplier, center.z - ext.z);  // Front top right corner
		v3FrontBottomLeft = new Vector3 (center.x - ext.x, center.y - ext.y, center.z - ext.z);  // Front bottom left corner
		v3FrontBottomRight = new Vector3 (center.x + ext.x, center.y - ext.y, center.z - ext.z);  // Front bottom right corner
		v3BackTopLeft = new Vector3 (center.x - ext.x, center.y + ext.y/TopBoundMultiplier, center.z + ext.z);  // Back top left corner
		v3BackTopRight = new Vector3 (center.x + ext.x, center.y + ext.y/TopBoundMultiplier, center.z + ext.z);  // Back top right corner
		v3BackBottomLeft = new Vector3 (center.x - ext.x, center.y - ext.y, center.z + ext.z);  // Back bottom left corner

		v3BackBottomRight = new Vector3 (center.x + ext.x, center.y - ext.y, center.z + ext.z);  // Back bottom right corner
		
		
		// Apply our object's transform matrix
		v3FrontTopLeft = transform.TransformPoint (v3FrontTopLeft);
		v3FrontTopRight = transform.TransformPoint (v3FrontTopRight);
		v3FrontBottomLeft = transform.TransformPoint (v3FrontBottomLeft);
		v3FrontBottomRight = transform.TransformPoint (v3FrontBottomRight);
		v3BackTopLeft = transform.TransformPoint (v3BackTopLeft);
		v3BackTopRight = transform.TransformPoint (v3BackTopRight);
		v3BackBottomLeft = transform.TransformPoint (v3BackBottomLeft);
		v3BackBottomRight = transform.TransformPoint (v3BackBottomRight);
	}

	/// <summary>
	/// Despite its name, this checks the four bottom corners. Each loop raises the object 0.25 and
	/// recomputes the corners until that corner is not below the sampled height. Raising only moves
	/// the object up without changing x or z, so corners satisfied by earlier loops remain
	/// satisfied.
	/// </summary>
	void CheckTopFacesAboveFloor ()
	{		
		while (SampleAnyHeight (v3FrontBottomLeft) > v3FrontBottomLeft.y) {
			MoveUp ();
			CalcPositons();
		}
		while (SampleAnyHeight (v3FrontBottomRight) > v3FrontBottomRight.y) {
			MoveUp ();
			CalcPositons();
		}
		while (SampleAnyHeight (v3BackBottomLeft) > v3BackBottomLeft.y) {
			MoveUp ();
			CalcPositons();
		}
		while (SampleAnyHeight (v3BackBottomRight) > v3BackBottomRight.y) {
			MoveUp ();
			CalcPositons();
		}
	}

	void MoveUp ()
	{
		_transform.position = new Vector3 (_transform.position.x,
		                                   _transform.position.y + 0.25f,
		                                   _transform.position.z);		
	}

	void DrawBox ()
	{
	}
	/// <summary>
	/// The branch depends on a ray of up to 20 units cast from the screen centre, not on _pos. If
	/// the hit collider's parent is tagged BuildingFoundation or CaveFloor, the result is that
	/// parent's y plus half its y scale; for example, y 2 and scale 1 give 2.5. If the collider has
	/// no parent but is itself tagged BuildingFoundation, its own transform is used the same way.
	/// In every other case the active terrain's height at _pos is returned.
	/// </summary>
	float SampleAnyHeight (Vector3 _pos)
	{		
		Ray r = Camera.main.ScreenPointToRay (new Vector3 (Screen.width/2, Screen.height/2, 0));						
		RaycastHit hit;
		
		if (Physics.Raycast (r.origin, r.direction, out hit, 20)) {
			
			string hitTag = hit.collider.tag;
			string hitName = hit.collider.name;
			
			if (hit.collider.transform.parent != null) {			
				
				Transform parent = hit.collider.transform.parent;
				
				if (parent.tag != "BuildingFoundation" && parent.tag != "CaveFloor") {						
					return Terrain.activeTerrain.SampleHeight (_pos);				
				} else {
					return parent.position.y + (parent.localScale.y) / 2;
				}						
				
				
			} else {
				
				if (hit.collider.transform.tag == "BuildingFoundation") {
					return hit.collider.transform.position.y + (hit.collider.transform.localScale.y) / 2;
								
				} else {
					return Terrain.activeTerrain.SampleHeight (_pos);	
								
				}
					
			}			
			
		} else {
		
			return Terrain.activeTerrain.SampleHeight (_pos);			
		}
	}
}
