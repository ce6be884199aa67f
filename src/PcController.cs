/*
 * Maps keyboard and mouse input on non-mobile platforms to the game's action buttons, menu panels
 * and quick-slot cells. Start decides once whether the platform counts as PC and, outside scenes
 * with build index below 2, caches the player's CharController found by the "Player" tag. Update
 * polls input every frame: in those low-index scenes only Escape is handled, while elsewhere an
 * else-if chain fires at most one action per frame when the player is not swimming, followed by a
 * separate chain for number keys. Most targets are looked up by object name on each use, so
 * objects with those names must exist in the scene.
 */
using UnityEngine;

public class PcController : MonoBehaviour {

	/// <summary>
	/// Any platform other than Android or the iPhone player counts as PC, so all input handling in
	/// Update is skipped on those two.
	/// </summary>
	private bool isPC;

	private float lastJumpTime;

	/// <summary>
	/// Each of these objects must carry a ControlPanelActionButton, because Update calls methods on
	/// the GetComponent result directly.
	/// </summary>
	public GameObject FirstAction;
	public GameObject SecondaryAction;
	public GameObject JumpAction;
	public GameObject RunAction;

	// external references

	private CharController playerCharController;

	void Start(){

		if( Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer ){ // if on PC build or PC Editor....
			isPC = true;
		}else{ // if on mobile platform or mobile editor....
			isPC = false;
		}

		if( Application.loadedLevel < 2 ){ // if main menu level is loaded...
			return;
		}

		// In low-index scenes this is skipped and the field stays null; Update returns before
		// reading it under the same condition.
		playerCharController = GameObject.FindWithTag( "Player" ).GetComponent<CharController>();

	}

	void Update(){

		// Escape sends "Back" only in low-index scenes; in other scenes it is not handled here.
		if( isPC && Application.loadedLevel < 2 ){
			if( Input.GetKeyDown( KeyCode.Escape ) ){
				GameObject.Find( "_Manager" ).GetComponent<MainMenuManager>().ToggleWindowPanel( string.Empty, string.Empty, "Back", string.Empty );
			}
		}

		if( Application.loadedLevel < 2 ){ // if main menu level is loaded...
			return;
		}


		if( isPC ){

			// Only the first matching branch runs each frame, so holding Jump suppresses Run,
			// mouse and key actions that frame. Held inputs call Action every frame. pausedInput
			// blocks only the gameplay actions, not Inventory, F or G.
			if( !playerCharController.IsSwimming ){
				if( !GameController.instance.pausedInput && Input.GetButton( "Jump" ) ){
						JumpAction.GetComponent<ControlPanelActionButton>().Action();
				}else if( !GameController.instance.pausedInput && Input.GetButton( "Run" ) ){
					RunAction.GetComponent<ControlPanelActionButton>().Action();
				}else if( Input.GetButtonDown( "Inventory" ) ){
					MainMenuManager _mainMenuManager = GameObject.Find( "_Manager" ).GetComponent<MainMenuManager>();
					// If the Inventory/Crafting pair is already shown, the key closes it with
					// "Back"; otherwise it opens that pair.
					if( _mainMenuManager.LeftPanelString == "Inventory" && _mainMenuManager.RightPanelString == "Crafting" ){
						GameObject.Find( "_Manager" ).GetComponent<MainMenuManager>().ToggleWindowPanel( string.Empty, string.Empty, "Back", string.Empty );
					}else{
						GameObject.Find( "_Manager" ).GetComponent<MainMenuManager>().ToggleWindowPanel( "Inventory", "Crafting", string.Empty, string.Empty );
					}
				}else if( !GameController.instance.pausedInput && Input.GetMouseButton( 0 ) ){
					FirstAction.GetComponent<ControlPanelActionButton>().Action();
				}else if( !GameController.instance.pausedInput && Input.GetButton( "Fire 1" ) ){
					SecondaryAction.GetComponent<ControlPanelActionButton>().Action();
				}else if( !GameController.instance.pausedInput && Input.GetMouseButtonUp( 0 ) ){
					FirstAction.GetComponent<ControlPanelActionButton>().ActionRelease();
				}else if( Input.GetKey( KeyCode.F ) ){
					if( !GameObject.Find( "_Manager" ).GetComponent<MainMenuManager>().anyWindowOpen ){
						GameObject.Find( "GameCrafting" ).GetComponent<GameCraftingWidget>().TryTake();
					}
				}else if( Input.GetKeyDown( KeyCode.G ) ){
					GameObject.Find( "ButtonMinimizeLevels" ).GetComponent<ButtonActionToggleLevelPanel>().gameObject.BroadcastMessage( "ButtonAction", SendMessageOptions.DontRequireReceiver );
				}
			}

			// This chain ignores swimming and pausedInput. Key 0 adds fixed experience amounts to
			// nine skills; keys 1 to 8 pick a quick-slot cell.
			if( Input.GetKeyDown( KeyCode.Keypad0 ) || Input.GetKeyDown( KeyCode.Alpha0 ) ){
				PlayerLevelFunctions.AddPlayerExperience( "Health", 1000 );
				PlayerLevelFunctions.AddPlayerExperience( "Stamina", 1600 );
				PlayerLevelFunctions.AddPlayerExperience( "Lumbering", 1400 );
				PlayerLevelFunctions.AddPlayerExperience( "Mining", 1020 );
				PlayerLevelFunctions.AddPlayerExperience( "Smithing", 1220 );
				PlayerLevelFunctions.AddPlayerExperience( "Smelting", 1330 );
				PlayerLevelFunctions.AddPlayerExperience( "Hunting", 1340 );
				PlayerLevelFunctions.AddPlayerExperience( "Cooking", 1010 );
				PlayerLevelFunctions.AddPlayerExperience( "Crafting", 1220 );
			}else if( Input.GetKeyDown( KeyCode.Keypad1 ) || Input.GetKeyDown( KeyCode.Alpha1 ) ){
				SetNewConstantInventoryCell( 1 );
			}else if( Input.GetKeyDown( KeyCode.Keypad2 ) || Input.GetKeyDown( KeyCode.Alpha2 ) ){
				SetNewConstantInventoryCell( 2 );
			}else if( Input.GetKeyDown( KeyCode.Keypad3 ) || Input.GetKeyDown( KeyCode.Alpha3 ) ){
				SetNewConstantInventoryCell( 3 );
			}else if( Input.GetKeyDown( KeyCode.Keypad4 ) || Input.GetKeyDown( KeyCode.Alpha4 ) ){
				SetNewConstantInventoryCell( 4 );
			}else if( Input.GetKeyDown( KeyCode.Keypad5 ) || Input.GetKeyDown( KeyCode.Alpha5 ) ){
				SetNewConstantInventoryCell( 5 );
			}else if( Input.GetKeyDown( KeyCode.Keypad6 ) || Input.GetKeyDown( KeyCode.Alpha6 ) ){
				SetNewConstantInventoryCell( 6 );
			}else if( Input.GetKeyDown( KeyCode.Keypad7 ) || Input.GetKeyDown( KeyCode.Alpha7 ) ){
				SetNewConstantInventoryCell( 7 );
			}else if( Input.GetKeyDown( KeyCode.Keypad8 ) || Input.GetKeyDown( KeyCode.Alpha8 ) ){
				SetNewConstantInventoryCell( 8 );
			}

		}

	}

	/// <summary>
	/// Turns the 1-based key number into a 0-based index, e.g. key 3 selects cell 2; nothing
	/// happens if no ConstantInventory object exists.
	/// </summary>
	private void SetNewConstantInventoryCell( int _cellNum ){

		_cellNum--;

		if( GameObject.Find( "ConstantInventory" ) != null ){
			GameObject.Find( "ConstantInventory" ).GetComponent<ConstantInventoryPrefab>().SetNewCellActive( _cellNum );
		}

	}

}
