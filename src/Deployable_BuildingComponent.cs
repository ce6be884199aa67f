/*
 * Positions a building-piece preview where the screen-centre ray hits within 15 units, snapped to
 * a half-unit grid and to the player's heading rounded to 90 degrees. When StayOnFloor is set and
 * the level index is below 4, the height comes from the highest terrain point under the four top
 * corners. CheckColliders then snaps the piece onto a matching foundation, roof, wall, panel or
 * panel-side collider according to the public Snap flags, or marks it red and unplacable. Finally,
 * a piece whose renderer bounds contain the player is always marked unplacable.
 */
using UnityEngine;

public class Deployable_BuildingComponent : DeployableObjectController
{
	private Transform _transform;
	private Transform playerTransform;
	
	public bool StayOnFloor;
	public bool DontNeedSnapping;
	public bool SnapToWallColliders;
	public bool SnapToFoundationColliders;
	public bool SnapToFoundation;
	public bool SnapToRoof;
	public bool SnapToPanelSides;
	public bool SnapToPanel;
	
	
	private Vector3 v3FrontTopLeft;
	
	private Vector3 v3FrontTopRight;
	
	private Vector3 v3BackTopLeft;

	private Vector3 v3BackTopRight;

	/// <summary>
	/// Holds -1 until Start reads the loaded level index; every snapping branch requires a value
	/// below 4.
	/// </summary>
	private int loadedLevel = -1;

	void Start ()
	{
		loadedLevel = Application.loadedLevel;
		_transform = transform;
		
		playerTransform = GameObject.FindWithTag ("Player").transform;
	}
	
	
		
	void Update ()
	{
		Ray r = Camera.main.ScreenPointToRay (new Vector3 (Screen.width/2, Screen.height/2, 0));
		
		float maxPlacementRange = 15.0f;
				
		RaycastHit hit;

		bool hitSuccess = Physics.Raycast (r.origin, r.direction, out hit, maxPlacementRange);
		
		// The preview starts at the hit point, or 15 units along the ray when nothing is hit. A
		// snap target moves it later in CheckColliders.
		Vector3 hitLocation = hitSuccess ? hit.point : r.origin + r.direction * maxPlacementRange;
		
		Vector3 snappedPosition;
			
		// Half-unit grid: 3.3 * 2 = 6.6, which rounds to 7, and 7 * 0.5 = 3.5.
		snappedPosition = new Vector3 (Mathf.Round (hitLocation.x * 2) * .5f,
		                               Mathf.Round (hitLocation.y * 2) * .5f,
		                               Mathf.Round (hitLocation.z * 2) * .5f);
		




		Vector3 playerRotationRounded = playerTransform.eulerAngles;
		playerRotationRounded.x = Mathf.Round (playerRotationRounded.x / 90) * 90;
		playerRotationRounded.y = Mathf.Round (playerRotationRounded.y / 90) * 90;
		playerRotationRounded.z = Mathf.Round (playerRotationRounded.z / 90) * 90;
		_transform.eulerAngles = playerRotationRounded;
		
		
		

		if (StayOnFloor && loadedLevel < 4) {

				// CalcPositons reads the transform, which still holds the previous frame's
				// position here, because the new position is only applied further down.
				CalcPositons ();

				float floorHeightFrontLeft = Terrain.activeTerrain.SampleHeight ( v3FrontTopLeft);
				float floorHeightFrontRight = Terrain.activeTerrain.SampleHeight ( v3FrontTopRight);

				float floorHeightBackLeft = Terrain.activeTerrain.SampleHeight ( v3BackTopLeft);
				float floorHeightBackRight = Terrain.activeTerrain.SampleHeight (v3BackTopRight);

				float highestFloorHeight = Mathf.Max(floorHeightFrontLeft,
				                              floorHeightFrontRight,
				                              floorHeightBackLeft,
				                              floorHeightBackRight);



				// Rounds the highest terrain height up to a quarter unit, then lowers it by 1.25;
				// for example, 10.1 * 4 = 40.4, which ceils to 41, and 41 / 4 = 10.25, giving a y
				// of 9.0.
				snappedPosition.y = Mathf.Ceil (highestFloorHeight * 4) / 4- 1.25f;

		}		
		
		_transform.position = snappedPosition;
		
		
		if (hitSuccess) {					
			CheckColliders (hit.collider);
		} else {
			// With StayOnFloor and no hit, isPlacable and the colours keep their previous values.
			if (!StayOnFloor) {	
				isPlacable = false;
				SetColors (Color.red);	
			}
		}

		lastSnappedPosition = _transform.position;
		lastSnappedRotation = _transform.rotation;
		
		
		// This runs after the snapping result, so overlapping the player overrides any placable
		// state set above.
		if (this.GetComponent<Renderer> ().bounds.Contains (playerTransform.position)) {
			isPlacable = false;
			SetColors (Color.red);
		}
		
	}
	
	
	/// <summary>
	/// The branches are tested in order and the first match wins. Foundation-side, roof and
	/// foundation snaps copy only the target's position, which keeps the rounded rotation. Wall-box
	/// and panel-side snaps also copy the target's rotation. A panel hit places the piece 2.5 units
	/// below the panel's position. When the level index is 4 or more, every branch fails and the
	/// piece is always red and unplacable.
	/// </summary>
	void CheckColliders (Collider _collider)
	{
		string hitName = _collider.name;
		string hitTag = _collider.tag;
				
		if (SnapToFoundationColliders && hitName == "FoundationSide" && loadedLevel < 4) {	
			Transform _parentFoundation = _collider.transform;
			
			_transform.position = new Vector3 (_parentFoundation.position.x, _parentFoundation.position.y, _parentFoundation.position.z);
			isPlacable = true;				
			SetColors (Color.white);			
		
		} else if (SnapToRoof && hitName == "FoundationRoofBox" && loadedLevel < 4) {			
		Transform _parentFoundation = _collider.transform;
		_transform.position = new Vector3 (_parentFoundation.position.x, _parentFoundation.position.y, _parentFoundation.position.z);
		isPlacable = true;				
		SetColors (Color.white);		
		} else if (SnapToWallColliders && hitName == "FoundationWallBox" && loadedLevel < 4) {			
			_transform.position = _collider.transform.position;			
			_transform.rotation = _collider.transform.rotation;
			isPlacable = true;				
			SetColors (Color.white);		
		} else if (SnapToFoundation && hitTag == "BuildingFoundation" && loadedLevel < 4) {			
			_transform.position = _collider.transform.position;						
			isPlacable = true;				
			SetColors (Color.white);		
		} else if (SnapToPanel && hitName == "Deployed_Wooden panel(Clone)" && loadedLevel < 4) {			
			float yPos = _collider.transform.position.y - 2.5f;			
			
			_transform.position = new Vector3(_collider.transform.position.x,yPos,_collider.transform.position.z);						
			isPlacable = true;						
			
			SetColors (Color.white);
		} else if (SnapToPanelSides && hitName == "PanelSideBox" && loadedLevel < 4) {			
			_transform.position = _collider.transform.position;						
			_transform.rotation = _collider.transform.rotation;
			isPlacable = true;				
			SetColors (Color.white);		
		} else if(DontNeedSnapping && loadedLevel < 4){
			isPlacable = true;
			SetColors (Color.white);
		} else {
			isPlacable = false;
			SetColors (Color.red);			
		}
		
	}

	/// <summary>
	/// Computes the four top corners from the position and localScale, treating the piece as a box
	/// one unit per scale step wide and centred on its pivot.
	/// </summary>
	void CalcPositons ()
	{
		Vector3 center = _transform.position;
		Vector3 scale = _transform.localScale;
		
		
		v3FrontTopLeft = new Vector3 (center.x - (scale.x*0.5f), center.y + (scale.y*0.5f), center.z - (scale.z*0.5f));  // Front top left corner
		v3FrontTopRight = new Vector3 (center.x + (scale.x*0.5f), center.y + (scale.y*0.5f), center.z - (scale.z*0.5f));  // Front top right corner
		v3BackTopLeft = new Vector3 (center.x - (scale.x*0.5f), center.y + (scale.y*0.5f), center.z + (scale.z*0.5f));  // Back top left corner
		v3BackTopRight = new Vector3 (center.x + (scale.x*0.5f), center.y + (scale.y*0.5f), center.z + (scale.z*0.5f));  // Back top right corner

		
	}

	/// <summary>
	/// Tints the object's own renderer, then each child that has a renderer; only direct children
	/// are visited.
	/// </summary>
	void SetColors (Color color)
	{
		GetComponent<Renderer> ().material.color = color;
		
		for (int i = 0; i < transform.childCount; i++) {
			if (transform.GetChild (i).GetComponent<Renderer> () != null) {				
				transform.GetChild (i).GetComponent<Renderer> ().material.color = color;
			}
		}
	}


}
