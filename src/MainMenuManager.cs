/*
 * Drives the menu UI as four named slots (left panel, right panel, window and overlap window),
 * each holding at most one prefab instance looked up by name. ToggleWindowPanel is the single
 * entry point: it opens, swaps or closes slots and records the shown window and panels as
 * breadcrumb triples. It then switches input pausing, cursor lock, HUD bars and the config/back
 * button, depending on whether anything is open and which scene index is loaded. A "Back" request
 * replays the previous triple. Awake seeds the breadcrumbs and prepares gameplay scenes, and Start
 * reads the free, admin and multiplayer flags.
 */
using System.Collections.Generic;
using UnityEngine;

public class MainMenuManager : MonoBehaviour
{
    /// <summary>
    /// These fields hold the name of what each slot currently shows and are empty when the slot is
    /// closed. These names, not the objects, decide every open, swap and toggle below.
    /// </summary>
    public string LeftPanelString = string.Empty;
    public string RightPanelString = string.Empty;
    public string WindowString = string.Empty;
    public string OverlapWindowString = string.Empty;

    public GameObject LanguagePanelPrefab;
    public GameObject InventoryPanelPrefab;
    public GameObject ItemInventoryPanelPrefab;
    public GameObject EquipPanelPrefab;
    public GameObject ConfigWindowPrefab;
    public GameObject ShopWindowPrefab;
    public GameObject StatsWindowPrefab;
    public GameObject ItemDetailsPrefabLeft;
    public GameObject ItemDetailsPrefabRight;
    public GameObject ItemInventoryItemDetailsPrefab;
    public GameObject CraftingItemDetailsPrefab;
    public GameObject SmithingItemDetailsPrefab;
    public GameObject ConfirmDropItemPrefab;
    public GameObject TaskWindowPrefab;
    public GameObject ConfirmGameExitPrefab;
    public GameObject CraftingPanelPrefab;
    public GameObject SmithingPanelPrefab;
    public GameObject InGameMainMenuPrefab;
    public GameObject InGameMainMenuFreePrefab;
    public GameObject StartSinglePlayerPrefab;
    public GameObject CreateNewSinglePlayerPrefab;
    public GameObject GenderSelectPanel;
    public GameObject ContactPrefab;
    public GameObject DeathScreenPrefab;
    public GameObject UpdatesScreenPrefab;

    
    /// <summary>
    /// These hold the instances shown in each slot. A closed slot can still reference its
    /// sliding-out object, which the next open in that slot destroys before instantiating.
    /// </summary>
    public GameObject LeftPanelObject;
    public GameObject RightPanelObject;
    public GameObject WindowObject;
    public GameObject OverlapWindowObject;

    public Texture2D configIconTexture;
    public Texture2D backIconTexture;

    private float _timeLast;
    /// <summary>
    /// A flat list of (window, left, right) triples. Awake seeds one all-empty triple,
    /// AddBreadcrumbs appends three entries at a time, and Back removes three only when more than
    /// three exist. The count therefore stays a multiple of three and never drops below three.
    /// </summary>
    private List<string> breadcrumbsLastWindowPanels;
    public string selectedInventoryItemCellName = string.Empty;

    /// <summary>
    /// Set at the end of every ToggleWindowPanel. It is true while the window or either side panel
    /// is open; an overlap window alone does not count.
    /// </summary>
    public bool anyWindowOpen = false;


    public GameObject AndroidController;
    public GameObject AndroidAds;
    public GameObject CrosshairObject;
    public GameObject PcController;


    /// <summary>
    /// These three flags are serialized, but Start overwrites all of them from stored settings.
    /// </summary>
    [SerializeField]
    public bool IS_FREE_GAME = false;
    [SerializeField]
    public bool IS_MULTIPLAYER_GAME = false;
    [SerializeField]
    public bool IS_ADMIN = false;
    [SerializeField]
    public string CURRENT_GAME_ID = string.Empty;

    void Awake()
    {
        // Seeding one empty triple lets the first Back read indices Count - 3 to Count - 1 and
        // land on an all-closed state.
        breadcrumbsLastWindowPanels = new List<string>();
        breadcrumbsLastWindowPanels.Add(string.Empty);
        breadcrumbsLastWindowPanels.Add(string.Empty);
        breadcrumbsLastWindowPanels.Add(string.Empty);

        // Init on load for safety
        if (Application.loadedLevel > 1)
        {
            // Build indices above 1 are treated as gameplay scenes here and in ToggleWindowPanel,
            // and index 1 as the main menu scene. Awake runs before Start, so IS_FREE_GAME is
            // still the serialized value at this point.
            if (IS_FREE_GAME && Application.platform == RuntimePlatform.Android)
            {
                AndroidAds.SetActive(true);
            }
            else
            {
                AndroidAds.SetActive(false);
            }

            // The crosshair is switched on only when the selected item is one of the two bows;
            // Awake never switches it off.
            if (InventoryItemFunctions.GetSelectedConstantInventoryItem().ItemName == "Longbow" ||
            InventoryItemFunctions.GetSelectedConstantInventoryItem().ItemName == "Composite bow")
            {
                CrosshairObject.SetActive(true);
            }

            // Lock cursor on non-mobile platforms on start of game
            if (    Application.platform != RuntimePlatform.Android &&
                    Application.platform != RuntimePlatform.IPhonePlayer)
            {
                Screen.lockCursor = true;
            }
        }

    }

    // Use this for initialization
    void Start()
    {

        // A missing key reads as an empty string, so each flag is false unless its stored value is
        // exactly "1".
        if (PlayerPrefs.GetString("AppIsAdmin") == "1")
        {
            IS_ADMIN = true;
        }
        else
        {
            IS_ADMIN = false;
        }

        if (PlayerPrefs.GetString("AppIsFree") == "1")
        {
            IS_FREE_GAME = true;
        }
        else
        {
            IS_FREE_GAME = false;
        }

        // Any nonzero stored value, including a negative one, counts as multiplayer.
        if(GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, "PlayingMultiplayer") == 0)
        {
            IS_MULTIPLAYER_GAME = false;
        }
        else
        {
            IS_MULTIPLAYER_GAME = true;
        }
    }

    /// <summary>
    /// The four arguments name what to show in each slot: an empty string leaves a slot alone, and
    /// "Back" as the window steps back. A non-empty window takes priority, so the side-panel
    /// arguments are not opened and both side panels close. Repeating the current window name
    /// closes that window, but repeating a side panel's current name leaves it open.
    /// </summary>
    public void ToggleWindowPanel(string _leftPanelString, string _rightPanelString, string _windowString, string _overlapWindowString)
    {
        if (_windowString == "Back")
        {
            // With nothing open, Back opens a window instead: the exit confirmation in scenes 0
            // and 1, and the in-game main menu elsewhere. The return skips the breadcrumb and
            // state steps below, because the nested call already ran them.
            if (LeftPanelString == string.Empty && RightPanelString == string.Empty
                && OverlapWindowString == string.Empty && WindowString == string.Empty)
            {
                if (Application.loadedLevel < 2)
                {
                    ToggleWindowPanel(string.Empty, string.Empty, "ConfirmWindowExit", string.Empty);
                }
                else
                {
                    ToggleWindowPanel(string.Empty, string.Empty, "GameMainMenu", string.Empty);
                }
                return;
            }

            // cant close death screen menu
            if (WindowString == "Death")
            {
                // Back does nothing while the death screen is shown. It stays until a different
                // window or a side panel is requested, since a repeated "Death" request also
                // returns early in the window branch.
                return;
            }

            // Remove previous window from crumbs
            if (breadcrumbsLastWindowPanels.Count > 3)
            {
                // Drops the triple for the current view so the one before it becomes last. For
                // example, after opening the Inventory panel the list is ["", "", "", "",
                // "Inventory", ""]. Back removes the last three and reads window "", left "" and
                // right "", which closes Inventory.
                breadcrumbsLastWindowPanels.RemoveAt(breadcrumbsLastWindowPanels.Count - 1);
                breadcrumbsLastWindowPanels.RemoveAt(breadcrumbsLastWindowPanels.Count - 1);
                breadcrumbsLastWindowPanels.RemoveAt(breadcrumbsLastWindowPanels.Count - 1);
            }

            // Pass back info crumbs
            _windowString = breadcrumbsLastWindowPanels[breadcrumbsLastWindowPanels.Count - 3];
            // From here the locals hold the restored names. The nested call below opens the
            // restored slots and applies the open or closed state, then this outer call runs the
            // state step again with the same slots. Neither call adds a breadcrumb, because the
            // restored triple is already last in the list and the debounce skips it.
            _leftPanelString = breadcrumbsLastWindowPanels[breadcrumbsLastWindowPanels.Count - 2];
            _rightPanelString = breadcrumbsLastWindowPanels[breadcrumbsLastWindowPanels.Count - 1];

            // Close Left Panel seems to already be open
            if (LeftPanelString != string.Empty && LeftPanelString != _leftPanelString)
            {
                // A side panel whose name matches the restored one stays open, because the nested
                // call only opens empty or differing side slots.
                LeftPanelObject.GetComponent<PanelSlider>().SlideClose();
                LeftPanelString = string.Empty;
            }
            // Close Right Panel seems to already be open
            if (RightPanelString != string.Empty && RightPanelString != _rightPanelString)
            {
                RightPanelObject.GetComponent<PanelSlider>().SlideClose();
                RightPanelString = string.Empty;
            }
            // Close window seems to already be open
            if (WindowString != string.Empty && WindowString != _windowString)
            {
                WindowObject.GetComponent<WindowSlider>().SlideClose();
                WindowString = string.Empty;
            }
            // Close overlap window always
            if (OverlapWindowString != string.Empty)
            {
                OverlapWindowObject.GetComponent<WindowSlider>().SlideClose();
                OverlapWindowString = string.Empty;
            }

            // Reset item details history for inventory browser
            if(LeftPanelString == "Inventory" && _leftPanelString == "Inventory")
            {
                // LeftPanelString still reads "Inventory" here only when the Inventory panel is
                // being kept, so its selected-item details are cleared. The empty string goes to
                // GameMemory's string store and -1 to its int store.
                GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "CurrentSelectedItemDetails", string.Empty);
                GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "CurrentSelectedItemDetailsCellNum", -1);
            }

            // Run toggler again to check state and open panels
            ToggleWindowPanel(_leftPanelString, _rightPanelString, _windowString, string.Empty);

            
        }
        // Open/close window with toggle behaviour
        else if (_windowString != string.Empty)
        {
            // Dont open death if already open
            if (WindowString == "Death" && _windowString == "Death")
            {
                // dont close death screen menu
                return;
            }

            // Close any other panels first
            if (LeftPanelString != string.Empty)
            {
                // Opening any window, including a replacement for the death screen, first closes
                // both side panels and any overlap window. After this call the window is alone
                // unless the same call also names an overlap window.
                LeftPanelString = string.Empty;
                LeftPanelObject.GetComponent<PanelSlider>().SlideClose();
            }
            if (RightPanelString != string.Empty)
            {
                RightPanelString = string.Empty;
                RightPanelObject.GetComponent<PanelSlider>().SlideClose();
            }
            if (OverlapWindowString != string.Empty)
            {
                OverlapWindowString = string.Empty;
                OverlapWindowObject.GetComponent<WindowSlider>().SlideClose();
            }


            // Open window fresh
            if (WindowString == string.Empty)
            {
                // An unknown name gives a null prefab, so nothing opens and WindowString stays
                // empty.
                GameObject _windowPrefab = GetPrefabFromName(_windowString);
                if (_windowPrefab != null)
                {
                    WindowString = _windowString;
                    // Destroy any instances of an old panel just in case
                    if (WindowObject != null)
                    {
                        Destroy(WindowObject);
                        WindowObject = null;
                    }

                    WindowObject = (GameObject)Instantiate(_windowPrefab, new Vector3(0, 0, 60.884f), Quaternion.identity);
                }
            }
            // Window same open close
            else if (WindowString == _windowString)
            {
                // Asking for the window already shown closes it, so a button that sends the same
                // name acts as a toggle.
                WindowString = string.Empty;
                WindowObject.GetComponent<WindowSlider>().SlideClose();
            }
            // different open new
            else if (WindowString != string.Empty)
            {
                // Swapping windows calls SlideClose on the old object. When the new name resolves,
                // that same object is destroyed straight away before the new one is instantiated.
                // An unresolved name just leaves the slot closed.
                WindowString = string.Empty;
                WindowObject.GetComponent<WindowSlider>().SlideClose();
                GameObject _windowPrefab = GetPrefabFromName(_windowString);
                if (_windowPrefab != null)
                {
                    WindowString = _windowString;
                    // Destroy any instances of an old panel just in case
                    if (WindowObject != null)
                    {
                        Destroy(WindowObject);
                        WindowObject = null;
                    }

                    WindowObject = (GameObject)Instantiate(_windowPrefab, new Vector3(0, 0, 60.884f), Quaternion.identity);
                }
            }

        }
        else
        {
            // Check if left panel is open/close or new
            if (_leftPanelString != string.Empty)
            {
                // close any window first
                if (WindowString != string.Empty)
                {
                    // Requesting either side panel closes an open window, but the other side panel
                    // is left alone, so left and right panels can be open together.
                    WindowString = string.Empty;
                    WindowObject.GetComponent<WindowSlider>().SlideClose();
                }

                // Open window fresh
                if (LeftPanelString == string.Empty)
                {
                    // A new left panel slides in using the direction set on its own PanelSlider. A
                    // left panel with the same name as the request is neither reopened nor closed.
                    GameObject _leftPanelPrefab = GetPrefabFromName(_leftPanelString);
                    if (_leftPanelPrefab != null)
                    {
                        LeftPanelString = _leftPanelString;
                        // Destroy any instances of an old panel just in case
                        if (LeftPanelObject != null)
                        {
                            Destroy(LeftPanelObject);
                            LeftPanelObject = null;
                        }

                        LeftPanelObject = (GameObject)Instantiate(_leftPanelPrefab, new Vector3(0, 0, 60.884f), Quaternion.identity);
                        LeftPanelObject.GetComponent<PanelSlider>().SlideOpen(LeftPanelObject.GetComponent<PanelSlider>().panelSlideDirection, PanelSlider.PanelSide.Left);
                    }
                }
                // different open new
                else if (LeftPanelString != string.Empty && LeftPanelString != _leftPanelString)
                {
                    LeftPanelString = string.Empty;
                    LeftPanelObject.GetComponent<PanelSlider>().SlideClose();
                    GameObject _leftPanelPrefab = GetPrefabFromName(_leftPanelString);
                    if (_leftPanelPrefab != null)
                    {
                        LeftPanelString = _leftPanelString;
                        // Destroy any instances of an old panel just in case
                        if (LeftPanelObject != null)
                        {
                            Destroy(LeftPanelObject);
                            LeftPanelObject = null;
                        }

                        LeftPanelObject = (GameObject)Instantiate(_leftPanelPrefab, new Vector3(0, 0, 60.884f), Quaternion.identity);
                        LeftPanelObject.GetComponent<PanelSlider>().SlideOpen(LeftPanelObject.GetComponent<PanelSlider>().panelSlideDirection, PanelSlider.PanelSide.Left);
                    }
                }
            }
            // Check if right panel is open/close or new
            if (_rightPanelString != string.Empty)
            {
                // close any window first
                if (WindowString != string.Empty)
                {
                    WindowString = string.Empty;
                    WindowObject.GetComponent<WindowSlider>().SlideClose();
                }

                // Open window fresh
                if (RightPanelString == string.Empty)
                {
                    // The right slot follows the same rules as the left, using PanelSide.Right.
                    GameObject _rightPanelPrefab = GetPrefabFromName(_rightPanelString);
                    if (_rightPanelPrefab != null)
                    {
                        RightPanelString = _rightPanelString;
                        // Destroy any instances of an old panel just in case
                        if (RightPanelObject != null)
                        {
                            Destroy(RightPanelObject);
                            RightPanelObject = null;
                        }

                        RightPanelObject = (GameObject)Instantiate(_rightPanelPrefab, new Vector3(0, 0, 60.884f), Quaternion.identity);
                        RightPanelObject.GetComponent<PanelSlider>().SlideOpen(RightPanelObject.GetComponent<PanelSlider>().panelSlideDirection, PanelSlider.PanelSide.Right);
                    }
                }
                // different open new
                else if (RightPanelString != string.Empty && RightPanelString != _rightPanelString)
                {
                    RightPanelString = string.Empty;
                    RightPanelObject.GetComponent<PanelSlider>().SlideClose();
                    GameObject _rightPanelPrefab = GetPrefabFromName(_rightPanelString);
                    if (_rightPanelPrefab != null)
                    {
                        RightPanelString = _rightPanelString;
                        // Destroy any instances of an old panel just in case
                        if (RightPanelObject != null)
                        {
                            Destroy(RightPanelObject);
                            RightPanelObject = null;
                        }

                        RightPanelObject = (GameObject)Instantiate(_rightPanelPrefab, new Vector3(0, 0, 60.884f), Quaternion.identity);
                        RightPanelObject.GetComponent<PanelSlider>().SlideOpen(RightPanelObject.GetComponent<PanelSlider>().panelSlideDirection, PanelSlider.PanelSide.Right);
                    }

                }
            }
        }

        // Check if overlap window is open/close or new
        if (_overlapWindowString != string.Empty)
        {
            // The overlap window is handled after, and independently of, the other slots, with the
            // same open, toggle-close and swap rules as the main window. Side-panel requests do
            // not clear it.
            if (OverlapWindowString == string.Empty)
            {
                GameObject _overlapWindowPrefab = GetPrefabFromName(_overlapWindowString);
                if (_overlapWindowPrefab != null)
                {
                    OverlapWindowString = _overlapWindowString;
                    // Destroy any instances of an old panel just in case
                    if (OverlapWindowObject != null)
                    {
                        Destroy(OverlapWindowObject);
                        OverlapWindowObject = null;
                    }

                    OverlapWindowObject = (GameObject)Instantiate(_overlapWindowPrefab, new Vector3(0, 0, 60.884f), Quaternion.identity);
                }
            }
            // close overlapwindow
            else if (OverlapWindowString == _overlapWindowString)
            {
                OverlapWindowString = string.Empty;
                OverlapWindowObject.GetComponent<WindowSlider>().SlideClose();
            }
            // different open new
            else if (OverlapWindowString != string.Empty)
            {
                OverlapWindowString = string.Empty;
                OverlapWindowObject.GetComponent<WindowSlider>().SlideClose();
                GameObject _overlapWindowPrefab = GetPrefabFromName(_overlapWindowString);
                if (_overlapWindowPrefab != null)
                {
                    OverlapWindowString = _overlapWindowString;
                    // Destroy any instances of an old panel just in case
                    if (OverlapWindowObject != null)
                    {
                        Destroy(OverlapWindowObject);
                        OverlapWindowObject = null;
                    }

                    OverlapWindowObject = (GameObject)Instantiate(_overlapWindowPrefab, new Vector3(0, 0, 60.884f), Quaternion.identity);
                }
            }
        }

        // Post adding hints for last panels
        AddBreadcrumbs(_windowString, _leftPanelString, _rightPanelString);


        // States based on panel open actions
        if (WindowString != string.Empty || LeftPanelString != string.Empty || RightPanelString != string.Empty)
        {
            // The breadcrumb step just above records the names used in this call, which after a
            // Back are the restored ones. The open state is decided by the slot names after every
            // change, not by the arguments, and an overlap window alone does not count as open.
            anyWindowOpen = true;

            // Gameplay input is paused while anything is open. Scene 1 instead hides its main menu
            // slider, and desktop platforms release the cursor.
            if (Application.loadedLevel > 1)
            {
                GameController.instance.pausedInput = true;
            }
           
            
            if(Application.loadedLevel == 1)
            {
                GameObject.Find("MainMenus").GetComponent<MainMenuSlider>().SlideClose();
            }
            
            if ( Application.platform != RuntimePlatform.Android &&
                    Application.platform != RuntimePlatform.IPhonePlayer)
            {
                Screen.lockCursor = false;
            }
                

            // $ - Adjust Back Button
            if (WindowString != "Death")
            {
                // Back & Config button
                GameObject.Find("ConfigBackIcon").GetComponent<GUITexture>().texture = backIconTexture;
                // While anything is open, the config button gets "Back" as its window name along
                // with the back icon set just above. The closed branch below restores "Config" and
                // the config icon.
                GameObject.Find("Button_Config_Window").GetComponent<ButtonActionToggleWindowPanel>().window = "Back";
                if(WindowString == "Death")
                {
                    GameObject.Find("TopBarPanel").GetComponent<TopPanelEffect>().ToggleVisible(false);
                }
                else
                {
                    GameObject.Find("TopBarPanel").GetComponent<TopPanelEffect>().ToggleVisible(true);
                }

                // pause input
                if (Application.loadedLevel > 1)
                {
                    // In gameplay scenes the HUD bars, enemy stats, on-screen controls and
                    // crosshair are hidden while a menu is up. The closed branch below brings most
                    // of them back.
                    GameController.instance.TogglePausedInput(true);
                    
                    GameObject.Find("BottomBar").GetComponent<TopPanelEffect>().ToggleVisible(false);
                    GameObject.Find("TopStatBar").GetComponent<TopPanelEffect>().ToggleVisible(false);
                    GameObject.Find("EnemyStatUI").GetComponent<TopPanelEnemyEffect>().ToggleVisible(false);

                    if (GameObject.Find("ControlPanel") != null)
                    {
                        GameObject.Find("ControlPanel").GetComponent<TopPanelEffect>().ToggleVisible(false);
                    }
                    AndroidController.SetActive(false);
                    CrosshairObject.SetActive(false);
                }
            }

        }
        else
        {
            // With everything closed, the open-state changes are undone: scene 1 returns to its
            // main menu, and later scenes resume gameplay input.
            anyWindowOpen = false;

            if (Application.loadedLevel == 1)
            {
                GameObject.Find("MainMenus").GetComponent<MainMenuSlider>().SlideOpen();
            }
            else if (Application.loadedLevel > 1)
            {
                GameController.instance.pausedInput = false;

                // As in Awake, the crosshair comes back only when one of the two bows is selected.
                if (InventoryItemFunctions.GetSelectedConstantInventoryItem().ItemName == "Longbow" ||
                InventoryItemFunctions.GetSelectedConstantInventoryItem().ItemName == "Composite bow")
                {
                    CrosshairObject.SetActive(true);
                }

                GameController.instance.TogglePausedInput(false);
                // Android and iPhone get the on-screen controller back; other platforms get the PC
                // controller and a locked cursor.
                if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    AndroidController.SetActive(true);
                }
                else
                {
                    PcController.SetActive(true);
                    Screen.lockCursor = true;
                }

                // Each lookup below is null-checked, so a scene without that object skips the
                // step.
                if(GameObject.Find("EnemyStatUI") != null)
                {
                    GameObject.Find("EnemyStatUI").GetComponent<TopPanelEnemyEffect>().ToggleVisible(false);
                }
                if(GameObject.Find("BottomBar") != null)
                {
                    GameObject.Find("BottomBar").GetComponent<TopPanelEffect>().ToggleVisible(true);
                }

                
                
            }

            // $ - Adjust Back Button
            if (GameObject.Find("ConfigBackIcon") != null)
            {
                // Back & Config button
                GameObject.Find("ConfigBackIcon").GetComponent<GUITexture>().texture = configIconTexture;
            }
            if (GameObject.Find("Button_Config_Window") != null)
            {
                GameObject.Find("Button_Config_Window").GetComponent<ButtonActionToggleWindowPanel>().window = "Config";
            }
            if (GameObject.Find("TopBarPanel") != null)
            {
                GameObject.Find("TopBarPanel").GetComponent<TopPanelEffect>().ToggleVisible(false);
            }
            if(GameObject.Find("TopStatBar") != null)
            {
                GameObject.Find("TopStatBar").GetComponent<TopPanelEffect>().ToggleVisible(true);
            }
            // The control panel is shown again only on Android.
            if(GameObject.Find("ControlPanel") != null)
            {
                if(Application.platform == RuntimePlatform.Android)
                {
                    GameObject.Find("ControlPanel").GetComponent<TopPanelEffect>().ToggleVisible(true);
                }
            }
        }
    }

    /// <summary>
    /// Maps a slot name to its prefab. Unknown names return null, and callers then leave the slot
    /// empty. Names starting with "ItemDetails" pick a variant by their second space-separated
    /// word: "ItemDetails Craft" gives CraftingItemDetailsPrefab, and an unrecognised second word
    /// falls through to null.
    /// </summary>
    private GameObject GetPrefabFromName(string _name)
    {
        // Panels
        if(_name == "Config")
        {
            return ConfigWindowPrefab;
        }
        else if(_name == "Language")
        {
            return LanguagePanelPrefab;
        }
        else if(_name == "Shop")
        {
            return ShopWindowPrefab;
        }
        else if(_name == "Stats")
        {
            return StatsWindowPrefab;
        }
        else if(_name == "Inventory")
        {
            return InventoryPanelPrefab;
        }
        else if(_name == "ItemInventory")
        {
            return ItemInventoryPanelPrefab;
        }
        else if (_name == "Equip")
        {
            return EquipPanelPrefab;
        }

        else if (_name.Split(' ')[0] == "ItemDetails")
        {
            if (_name.Split(' ')[1] == "InventoryLeft")
            {
                return ItemDetailsPrefabLeft;
            }
            else if (_name.Split(' ')[1] == "InventoryRight")
            {
                return ItemDetailsPrefabRight;
            }
            else if (_name.Split(' ')[1] == "Craft")
            {
                return CraftingItemDetailsPrefab;
            }
            else if (_name.Split(' ')[1] == "Smith")
            {
                return SmithingItemDetailsPrefab;
            }
            else if (_name.Split(' ')[1] == "InventoryLoot")
            {
                return ItemInventoryItemDetailsPrefab;
            }
        }
        else if (_name == "Task")
        {
            return TaskWindowPrefab;
        }
        else if (_name == "ConfirmDropItem")
        {
            return ConfirmDropItemPrefab;
        }
        else if (_name == "Crafting")
        {
            return CraftingPanelPrefab;
        }
        else if (_name == "Smithing")
        {
            return SmithingPanelPrefab;
        }
        else if (_name == "StartSinglePlayer")
        {
            return StartSinglePlayerPrefab;
        }
        else if (_name == "GenderSelectPanel")
        {
            return GenderSelectPanel;
        }
        else if (_name == "CreateNewSinglePlayer")
        {
            return CreateNewSinglePlayerPrefab;
        }

        // Windows
        else if (_name == "ConfirmWindowExit")
        {
            return ConfirmGameExitPrefab;
        }
        else if(_name == "GameMainMenu")
        {
            // The in-game main menu prefab is chosen by IS_FREE_GAME, which Start loads from
            // stored settings.
            if (!IS_FREE_GAME)
            {
                return InGameMainMenuFreePrefab;
            }
            else
            {
                return InGameMainMenuPrefab;
            }
        }
        else if (_name == "Contact")
        {
            return ContactPrefab;
        }
        else if (_name == "Death")
        {
            return DeathScreenPrefab;
        }
        else if (_name == "Updates")
        {
            return UpdatesScreenPrefab;
        }

        return null;
    }

    /// <summary>
    /// Appends one (window, left, right) triple for a call to ToggleWindowPanel, unless the window
    /// is "Back".
    /// </summary>
    private void AddBreadcrumbs(string _windowString, string _leftPanelString, string _rightPanelString)
    {
        if(_windowString == "Back")
        {
            return;
        }

        // Get Last elements in list
        int _count = breadcrumbsLastWindowPanels.Count;

        // debounce for early opens
        if (breadcrumbsLastWindowPanels[_count-1] == _rightPanelString && breadcrumbsLastWindowPanels[_count - 2] == _leftPanelString)
        {
            // Only the side panels are compared, so a call whose left and right match the last
            // triple adds nothing even if the window differs. For example, from the seeded ["",
            // "", ""] list, opening the Config window alone is not recorded, so a later Back from
            // it restores the all-empty triple.
            return;
        }

        // do not crumb ItemDetailCraft since it doesnt have proper tree order
        if (breadcrumbsLastWindowPanels[_count - 2] == "ItemDetails Craft")
        {
            // Once an "ItemDetails Craft" left panel is the last recorded entry, no more triples
            // are added until Back removes it.
            return;
        }

        breadcrumbsLastWindowPanels.Add(_windowString);
        breadcrumbsLastWindowPanels.Add(_leftPanelString);
        breadcrumbsLastWindowPanels.Add(_rightPanelString);

        
    }
}
