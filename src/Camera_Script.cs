/*
 * Holds the state of a Unity MonoBehaviour for a 3D model viewer's camera, selection and menu
 * interface. It declares Inspector-assigned UI references, private flags and counters for touch
 * and mouse input, model and pin selection, panels and languages, and a few public static flags
 * that other classes can reach without an instance. Its only behaviour is three menu helpers that
 * switch the menu3D and menuSystems GameObjects on or off. Of the three, only showMenu3D also
 * records which menu is current, in menu3DVisible and menuSystemsVisible. Public fields get their
 * values from the Inspector, so their initializers act only as defaults, while private fields keep
 * the values written here until code assigns new ones.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using Mono.Data.Sqlite;


[Serializable]
public partial class Camera_Script : MonoBehaviour
{
	/// <summary>
	/// Deactivates menuSystems, which in Unity also hides every child and stops their Update calls;
	/// menuSystemsVisible is not touched, so that flag tracks the object only if the caller updates
	/// it as well.
	/// </summary>
	public virtual void hideMenuSystems()
	{
		menuSystems.SetActive(false);
	}

	/// <summary>
	/// Only deactivates menu3D; unlike showMenu3D, it leaves both visibility flags as they were.
	/// </summary>
	public virtual void hideMenu3D()
	{
		menu3D.SetActive(false);
	}

	/// <summary>
	/// Makes the 3D menu the current one by activating menu3D and setting menu3DVisible true and
	/// menuSystemsVisible false. The menuSystems object itself stays in whatever active state it
	/// had, so hideMenuSystems has to be called as well if that menu should leave the screen.
	/// </summary>
	public virtual void showMenu3D()
	{
		menu3D.SetActive(true);
		menuSystemsVisible = false;
		menu3DVisible = true;
	}

	// Internal declarations
	public InApp_Script InApp_Script;
	/// <summary>
	/// Fixed identity strings for the app; being private, they are not serialized, so these
	/// literals are the values in use and cannot be overridden from the Inspector.
	/// </summary>
	string appCodeName = "muscularSystem";
	string appShortName = "Muscle | Skeleton";
	string appSeriesName = "3D Atlas of Anatomy";
	/// <summary>
	/// One full name per language, with the prefixes en, it, fr, de, jp, ko, zh, ru, es and pt
	/// matching the codes listed for lang below; es and pt hold identical text.
	/// </summary>
	string enAppFullName = "Muscle | Skeleton";
	string itAppFullName = "Muscoli | Scheletro";
	string frAppFullName = "Muscles | Squelette";
	string deAppFullName = "Muskeln | Skelett";
	string jpAppFullName = "筋肉 | 骨格";
	string koAppFullName = "근육 | 골격";
	string zhAppFullName = "肌肉 | 骨骼";
	string ruAppFullName = "Мышцы | Скелет";
	string esAppFullName = "Músculos | Esqueleto";
	string ptAppFullName = "Músculos | Esqueleto";
	string appVersionNumber = "1.4.3";
	string appVersionType = "InApp";

	// Interactivity
	public EventSystem EventSystem;
	private bool suspended;
	private string osType;
	// string languageCode: "en" english, "it" italian, "fr" french, "de" german, "jp" japanese, "ko" korean, "zh" chinese, "ru" russian, "es" spanish, "pt" portuguese.
	private string lang; 
	private string lang2;
	private string languageMain;
	private string languageSecondary;
	private bool languageMainButtonClicked;
	private bool languageSecondaryButtonClicked;
	/// <summary>
	/// One on/off flag per button of the secondary-language row, eleven in all with Latin included;
	/// the main-language row declared further down has ten buttons and no Latin entry.
	/// </summary>
	private bool latinFlagSecondaryLanguageButtonON;
	private bool italianFlagSecondaryLanguageButtonON;
	private bool frenchFlagSecondaryLanguageButtonON;
	private bool germanFlagSecondaryLanguageButtonON;
	private bool japaneseFlagSecondaryLanguageButtonON;
	private bool koreanFlagSecondaryLanguageButtonON;
	private bool chineseFlagSecondaryLanguageButtonON;
	private bool russianFlagSecondaryLanguageButtonON;
	private bool spanishFlagSecondaryLanguageButtonON;
	private bool portugueseFlagSecondaryLanguageButtonON;
	private bool englishFlagSecondaryLanguageButtonON;
	// Fonts
	public Font fontArial;
	public Font fontArialBold;
	/// <summary>
	/// Separate iOS and Android font slots exist only for Chinese, Korean and Japanese; other
	/// languages have only the two Arial fonts.
	/// </summary>
	public Font fontChineseIos;
	public Font fontChineseAndroid;
	public Font fontKoreanIos;
	public Font fontKoreanAndroid;
	public Font fontJapaneseIos;
	public Font fontJapaneseAndroid;
	//
	public GameObject loadingLanguagePanel;
	public RawImage loadingLanguageImage;
	/// <summary>
	/// Static, so a single value is shared by every Camera_Script instance and by any class reading
	/// Camera_Script.cameraPosZ; Unity never serializes statics, so -20 holds until code assigns
	/// another value.
	/// </summary>
	public static float cameraPosZ = -20;
	/// <summary>
	/// Private, so 800 is the starting value here and the Inspector cannot change it.
	/// </summary>
	private int deviceMemoryLimit = 800;
	public Text bannerMuscularSystemFullTitleText;
	public Text bannerMuscularSystemFullVersionText;
	public Text bannerMuscularSystemFullFeaturesText;

	/// <summary>
	/// An enum field defaults to its zero member, DeviceOrientation.Unknown, and the two int sizes
	/// below start at 0, so they differ from any real screen size until first assigned.
	/// </summary>
	private DeviceOrientation lastDeviceOrientation;
	private Resolution dispalyResolution;
	private int lastScreenWidth;
	private int lastScreenHeight;
	private bool fullScreenMode = false;
	private float screenDpi;
	private float deviceScreenFactor;
	private float deviceScreenSize;
	private float deviceScreenWidth;
	private float deviceScreenHeight;
	private float screenRes;
	private float deviceSize;
	private bool isTouchDevice;
	private bool touchOverInterface;

	/// <summary>
	/// Of these three flags, only newRegion starts true.
	/// </summary>
	private bool isPanning = false;
	private bool isZooming = false;
	private bool newRegion = true;

	// Mouse and Touch
	private float cameraDistMin = -1;
	private float cameraDistMax = -4;
	private Touch touch;
	private Touch touch1;
	private Touch touch2;
	private Vector2 curTouchesDist;
	private Vector2 prevTouchesDist;
	private float deltaPinch;
	/// <summary>
	/// Touch zoom speed is 3, against 0.15 for mouse zoom and 0.34 for mouse pan; these differ by
	/// roughly a factor of 20 because touch and mouse deltas are measured on different scales.
	/// </summary>
	private float zoomSpeedTouch = 3f;
	private bool panCameraTouch;
	private Vector2 touchDeltaPosition; //touchDeltaPosition.x, .y
	/// <summary>
	/// No initializer, so dragSpeedTouch is 0 until assigned, and any delta multiplied by it comes
	/// out 0 until then.
	/// </summary>
	private float dragSpeedTouch;
	private float zoomSpeedMouse = 0.15f;
	private float panDeltaX;
	private float panDeltaY;
	private float panSpeedMouse = 0.34f;
	private Vector3 lastMousePosition;
	private Vector3 deltaMousePosition;

	// single / double tap
	private float tapsCount;
	private float firstTapTime;
	/// <summary>
	/// tapsCount and firstTapTime start at 0; tapDelay is private, so its 0.4 cannot be tuned from
	/// the Inspector.
	/// </summary>
	private float tapDelay = 0.4f;

	// Model Selection
	public static bool allFramed = true;
	public static bool interactivity3d = true;
	private bool itemSelected;
	private bool pinSelected;
	private RaycastHit hit;
	private Vector3 itemSoloSelectedPos;
	/// <summary>
	/// File name of the SQLite database; the Mono.Data.Sqlite import supplies the ADO.NET classes
	/// for that format.
	/// </summary>
	private string DatabaseName="MuscularSystem.sqlite";
	private dbAccess db;
	private string selectedModelName;
	private string selectedModelTableName;
	private string selectedPinTableName;
	private string selectedPinGroupName;
	private Collider colliderModel;
	private Collider colliderPin;
	private string colliderName;
	private Collider selectedPinDisc;
	private string selectedPinNeedleName;
	private int selectedModelId;
	private int modelGroupId;
	private int modelGroupIdIsolated;
	private int selectedPinId;
	/// <summary>
	/// UnityScript.Lang.Array is an untyped, growable list, so elements come back as object and
	/// need a cast; these two start empty, while allVisibleModelsArray and pinsItemSoloArray below
	/// have no initializer and stay null until assigned.
	/// </summary>
	private UnityScript.Lang.Array hiddenByUserHiddenModelsArray = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array hiddenByUserVisibleModelsArray = new UnityScript.Lang.Array();
	private string selectedModelIdString;
	private string musclesModelIdString;
	private string nervesModelIdString;
	private string veinsModelIdString;
	private string arteriesModelIdString;
	private string pinName;
	// Model Arrays
	GameObject[] bonesModelsVisibleArray;
	GameObject[] bonesModelsHiddenArray;
	GameObject[] musclesModelsVisibleArray;
	GameObject[] musclesModelsHiddenArray;
	GameObject[] nervesModelsVisibleArray;
	GameObject[] nervesModelsHiddenArray;
	GameObject[] veinsModelsVisibleArray;
	GameObject[] veinsModelsHiddenArray;
	GameObject[] arteriesModelsVisibleArray;
	GameObject[] arteriesModelsHiddenArray;
	GameObject[] allModelsHiddenArray;
	UnityScript.Lang.Array allVisibleModelsArray;
	/// <summary>
	/// Color is a struct, so every colour field here starts as (0,0,0,0), fully transparent black,
	/// until assigned.
	/// </summary>
	private Color selectedBonesColor;
	private Color selectedMusclesColor;
	private Color selectedNervesColor;
	private Color selectedVeinsColor;
	private Color selectedArteriesColor;
	private Color unselectedBonesColor;
	private Color unselectedMusclesColor;
	private Color unselectedNervesColor;
	private Color unselectedVeinsColor;
	private Color unselectedArteriesColor;
	//
	// Pins
	GameObject[] pinsArray;
	GameObject[] pinsDiscArray;
	GameObject[] pinsBonesArray;
	GameObject[] pinsMusclesArray;
	GameObject[] pinsNervesArray;
	GameObject[] pinsVeinsArray;
	GameObject[] pinsArteriesArray;
	GameObject[] pinsBonesDiscArray;
	GameObject[] pinsMusclesDiscArray;
	GameObject[] pinsNervesDiscArray;
	GameObject[] pinsVeinsDiscArray;
	GameObject[] pinsArteriesDiscArray;
	private Color selectedPinColor;
	private Color pinsBonesColor;
	private Color pinsMusclesColor;
	private Color pinsNervesColor;
	private Color pinsVeinsColor;
	private Color pinsArteriesColor;
	UnityScript.Lang.Array pinsItemSoloArray;
	private bool updatePinScaling;
	//
	private float pinScaler;
	/// <summary>
	/// pinScalerDivider has no initializer, so it is 0 until assigned; dividing a float by it
	/// before then yields infinity or NaN rather than an exception.
	/// </summary>
	private float pinScalerDivider;
	private float pinScalerMin;
	private float pinScalerMax;
	/// <summary>
	/// Pin button enabled from the start, while pinsVisible and pinsVisibleLast both start false.
	/// </summary>
	private bool buttonPinsEnabled = true;
	private bool pinsVisible;
	private bool pinsVisibleLast;
	//
	private bool bonesToggleIsOn;
	private bool musclesToggleIsOn;
	private bool nervesToggleIsOn;
	private bool veinsToggleIsOn;
	private bool arteriesToggleIsOn;
	private bool bonesToggleIsOnLast;
	private bool musclesToggleIsOnLast;
	private bool nervesToggleIsOnLast;
	private bool veinsToggleIsOnLast;
	private bool arteriesToggleIsOnLast;
	//
	private bool pinsBonesToggleIsOn;
	private bool pinsMusclesToggleIsOn;
	private bool pinsNervesToggleIsOn;
	private bool pinsVeinsToggleIsOn;
	private bool pinsArteriesToggleIsOn;
	private bool pinsBonesToggleIsOnLast;
	private bool pinsMusclesToggleIsOnLast;
	private bool pinsNervesToggleIsOnLast;
	private bool pinsVeinsToggleIsOnLast;
	private bool pinsArteriesToggleIsOnLast;
	//
	private GameObject bonesExtraPins;

	// GUI
	private string label;
	private int labelWidth = 100;
	/// <summary>
	/// noSelection starts true, which fits the other selection fields: selectedModelName is null
	/// and the ids are 0 before anything is picked.
	/// </summary>
	private bool noSelection = true;
	private bool framingItem;
	private bool itemSolo;
	private bool selectedWithDoubleClick;
	private Vector3 cameraStartPos;
	private float cameraMovTime = 0.0f;
	private float cameraFrameItemX;
	private float cameraFrameItemY;
	/// <summary>
	/// Unity's Camera.fieldOfView is a vertical angle in degrees, while Mathf trigonometric
	/// functions take radians, hence the separate radian fields; for example, 60 degrees times
	/// Mathf.Deg2Rad is about 1.047 radians.
	/// </summary>
	private float vFOV;
	private float vFOVInRads;
	private float hFOVInRads;
	private float hFOV; //horizontal fov
	// Bounding box
	private float boundingBoxMargin = 0.5F;
	private float itemHorizExtent;
	private float itemVertExtent;
	private float maxBoundingBoxX;
	private float minBoundingBoxX;
	private float maxBoundingBoxY;
	private float minBoundingBoxY;
	private float maxBoundingBoxZ;
	private float minBoundingBoxZ;

	// Orthographic views
	[NonSerialized]
	public static bool orthoViewAni;
	[NonSerialized]
	public static float orthoViewTime;
	[NonSerialized]
	public static bool antView;
	[NonSerialized]
	public static bool posView;
	[NonSerialized]
	public static bool latView;
	[NonSerialized]
	public static bool medView;
	[NonSerialized]
	public static bool supView;
	[NonSerialized]
	public static bool infView;
	[NonSerialized]
	public static bool regionsIndex;
	private GameObject Region;
	// Loading Scene.
	private bool loading;
	private string loadingText;
	private float screenSmallerSide;
	private float deviceSmallerSide;
	/// <summary>
	/// Holds an asynchronous Unity operation once one is stored; null until then.
	/// </summary>
	private AsyncOperation levelLoaded;


	public Canvas menuSystemsCanvas;
	public GameObject menuSystems;
	/// <summary>
	/// menuSystemsVisible and menu3DVisible start false and are written only by showMenu3D above;
	/// the hide methods leave them as they are.
	/// </summary>
	private bool menuSystemsVisible;
	public GameObject menu3D;
	private bool menu3DVisible;
	public GameObject loadingCanvas;
	public RawImage loadingImage;
	public GameObject galleryCanvas;
	public GameObject buttonCloseMenuSystems;
	public GameObject loadingSceneText;

	// Systems
	string region = string.Empty;
	string system = string.Empty;
	private int sceneId;
	string scene = string.Empty;
	string lastScene = string.Empty;
	private GameObject[] interface3dArray;
	private bool interfaceHidden;

	/// <summary>
	/// C# is case-sensitive, so CenterObj here and centerObj further down are two separate
	/// Inspector slots.
	/// </summary>
	public GameObject CenterObj;
	// Categories:
	public Text regionsTitleText;
	public Text regionHeadButtonText;
	public Text regionTrunkButtonText;
	public Text regionUpperLimbButtonText;
	public Text regionLowerLimbButtonText;

	public GameObject leftBackgroundPanel;
	public GameObject rightBackgroundPanel;

	// Left Panel
	// Systems:
	public GameObject systemsButton;
	public Text systemsButtonText;
	// Filter:
	public GameObject filterButton;
	public Text filterButtonText;

	public Button indexButton;
	public Text indexButtonText;

	public Button quizButton;
	public Text quizButtonText;

	// Language:
	public GameObject languageButton;
	public Text languageButtonText;
	// Share:
	public GameObject shareButton;
	// Info:
	public GameObject infoButton;
	// Settings:
	public GameObject settingsButton;
	// Store:
	public GameObject storeButton;
	// Hide Interface:
	public GameObject hideInterfaceButton;
	public Text hideInterfaceButtonHideText;
	public Text hideInterfaceButtonShowText;
	// Right Panel
	// Pins:
	public GameObject pinsButton;
	public Text pinsButtonText;
	/// <summary>
	/// Private localized strings with no initializer, null until assigned; assigning null to
	/// Text.text in Unity UI shows empty text.
	/// </summary>
	private string pinsButtonTextHide;
	private string pinsButtonTextShow;

	// Hide Button:
	public GameObject hideButton;
	public Text hideButtonText;
	// Back Button:
	public GameObject backButton;
	public Text backButtonText;
	// Unhide All:
	public GameObject unhideAllButton;
	public Text unhideAllButtonText;
	// Layer Mode
	public GameObject musclesLayersModeButton;
	public Text musclesLayersModeButtonText;
	/// <summary>
	/// Labels for the two layer modes; both stay null until assigned.
	/// </summary>
	private string musclesLayersModeMultiString;
	private string musclesLayersModeSingleString;
	// Layer Less
	public GameObject musclesLayerLessButton;
	// Layer More
	public GameObject musclesLayerMoreButton;

	//Center View Button:
	public GameObject centerViewButton;
	public Text centerViewButtonText;
	// POV:
	public GameObject povButton;
	public Text povButtonText;


	// Systems
	public GameObject menuSystemsScrollRect;
	public GameObject menuSystemsScrollbar;

	// Details Panel:
	public GameObject detailsPanel;
	public GameObject detailsContainerPanel;
	private bool openDetailsPanel;
	/// <summary>
	/// Panel animation state starts closed, with both timers at 0.
	/// </summary>
	private float detailsPanelAniTime;
	private bool openMusclesDetailsPanel;
	private bool closeMusclesDetailsPanel;
	private float musclesDetailsPanelAniTime;
	// Name panel
	public GameObject namePanel;
	private bool detailsPanelIsOpen;
	// Expand button:
	public GameObject expandDetailsButton;
	public Text expandDetailsButtonText;
	private string expandDetailsButtonOpenLocalText;
	private string expandDetailsButtonCloseLocalText;
	//
	public GameObject musclesDetailsPanel;
	private bool musclesDetailsPanelIsOpen;
	public GameObject originPanel;
	public GameObject insertionPanel;
	public GameObject innervationPanel;
	public GameObject bloodySupplyPanel;
	public GameObject actionPanel;
	// Titles
	public Text detailsOriginTitleText;
	public Text detailsInsertionTitleText;
	public Text detailsInnervationTitleText;
	public Text detailsBloodSupplyTitleText;
	public Text detailsActionTitleText;
	// Gallery Buttons
	public GameObject detailsNameGalleryButton;
	public GameObject detailsOriginGalleryButton;
	public GameObject detailsInsertionGalleryButton;
	public GameObject detailsInnervationGalleryButton;
	public GameObject detailsBloodSupplyGalleryButton;
	public GameObject detailsActionGalleryButton;
	public Text detailsNameGalleryButtonText;
	public Text detailsOriginGalleryButtonText;
	public Text detailsInsertionGalleryButtonText;
	public Text detailsInnervationGalleryButtonText;
	public Text detailsBloodSupplyGalleryButtonText;
	public Text detailsActionGalleryButtonText;
	// Texts
	public Text detailNameText;
	public GameObject detailName2Text;
	public Text detailOriginText;
	public Text detailInsertionText;
	public Text detailInnervationText;
	public Text detailBloodSupplyText;
	public Text detailActionText;
	// Gallery Panel
	// Image
	public GameObject detailGalleryPanel;
	public GameObject detailGalleryImg;
	public Text detailGalleryImgLabel;

	// Language panel:
	public GameObject languagePanel;
	public Text languageTitleText;
	public Text languageSecondaryText;
	public Text languageMainText;
	public Text languageNoteText;
	// English flag 1:
	public GameObject englishFlagMainLanguageButton;
	// Italian flag 1:
	public GameObject italianFlagMainLanguageButton;
	// French flag 1:
	public GameObject frenchFlagMainLanguageButton;
	// German flag 1:
	public GameObject germanFlagMainLanguageButton;
	// Japanese flag 1:
	public GameObject japaneseFlagMainLanguageButton;
	// Korean flag 1:
	public GameObject koreanFlagMainLanguageButton;
	// Chinese flag 1:
	public GameObject chineseFlagMainLanguageButton;
	// Russian flag 1:
	public GameObject russianFlagMainLanguageButton;
	// Spanish flag 1:
	public GameObject spanishFlagMainLanguageButton;
	// Portuguese flag 1:
	public GameObject portugueseFlagMainLanguageButton;
	// English flag 1
	public Text englishFlagMainLanguageButtonText;
	// Italian flag 1:
	public Text italianFlagMainLanguageButtonText;
	// French flag 1:
	public Text frenchFlagMainLanguageButtonText;
	// German flag 1:
	public Text germanFlagMainLanguageButtonText;
	// Japanese flag 1:
	public Text japaneseFlagMainLanguageButtonText;
	// Korean flag 1:
	public Text koreanFlagMainLanguageButtonText;
	// Chinese flag 1:
	public Text chineseFlagMainLanguageButtonText;
	// Russian flag 1:
	public Text russianFlagMainLanguageButtonText;
	// Spanish flag 1:
	public Text spanishFlagMainLanguageButtonText;
	// Portuguese flag 1:
	public Text portugueseFlagMainLanguageButtonText;

	// Latin flag 2:
	public GameObject latinFlagSecondaryLanguageButton;
	// English flag 2:
	public GameObject englishFlagSecondaryLanguageButton;
	// Italian flag 2:
	public GameObject italianFlagSecondaryLanguageButton;
	// French flag 2:
	public GameObject frenchFlagSecondaryLanguageButton;
	// German flag 2:
	public GameObject germanFlagSecondaryLanguageButton;
	// Japanese flag 2:
	public GameObject japaneseFlagSecondaryLanguageButton;
	// Korean flag 2:
	public GameObject koreanFlagSecondaryLanguageButton;
	// Chinese flag 2:
	public GameObject chineseFlagSecondaryLanguageButton;
	// Russian flag 2:
	public GameObject russianFlagSecondaryLanguageButton;
	// Spanish flag 2:
	public GameObject spanishFlagSecondaryLanguageButton;
	// Portuguese flag 2:
	public GameObject portugueseFlagSecondaryLanguageButton;
	// Latin flag 2
	public Text latinFlagSecondaryLanguageButtonText;
	// English flag 2
	public Text englishFlagSecondaryLanguageButtonText;
	// Italian flag 2:
	public Text italianFlagSecondaryLanguageButtonText;
	// French flag 2:
	public Text frenchFlagSecondaryLanguageButtonText;
	// German flag 2:
	public Text germanFlagSecondaryLanguageButtonText;
	// Japanese flag 2:
	public Text japaneseFlagSecondaryLanguageButtonText;
	// Korean flag 2:
	public Text koreanFlagSecondaryLanguageButtonText;
	// Chinese flag 2:
	public Text chineseFlagSecondaryLanguageButtonText;
	// Russian flag 2:
	public Text russianFlagSecondaryLanguageButtonText;
	// Spanish flag 2:
	public Text spanishFlagSecondaryLanguageButtonText;
	// Portuguese flag 2:
	public Text portugueseFlagSecondaryLanguageButtonText;

	// Help Panel:
	// Help Button:
		public GameObject helpButton;
		/// <summary>
		/// An int counter rather than a bool, starting at 0.
		/// </summary>
		private int helpButtonPressed;
		// Help Panel:
		public GameObject helpPanel;
		private bool helpVisible;
		// Texts:
		public Text helpOneFingerText;
		public Text helpTwoFingersMoveText;
		public Text helpTwoFingersZoomText;
		public Text helpSingleTapText;
		public Text helpDoubleTapModelText;
		public Text helpDoubleTapPinText;
		/// <summary>
		/// UnityEngine.UI.Image is written out in full here, while filterGroupPinsImage further
		/// down uses plain Image; both name the same type because UnityEngine.UI is imported and no
		/// other Image is in scope.
		/// </summary>
		public UnityEngine.UI.Image helpOneFingerImage;
		public UnityEngine.UI.Image helpTwoFingersMoveImage;
		public UnityEngine.UI.Image helpTwoFingersZoomImage;
		public UnityEngine.UI.Image helpSingleTapImage;
		public UnityEngine.UI.Image helpDoubleTapModelImage;
		public UnityEngine.UI.Image helpDoubleTapPinImage;
		public Text helpSystemsButtonText;
		public Text helpFilterButtonText;
		public Text helpIndexButtonText;
		public Text helpQuizButtonText;
		public Text helpLanguageButtonText;
		public Text helpSettingsButtonText;
		public Text helpShareButtonText;
		public Text helpInfoButtonText;
		public Text helpStoreButtonText;
		public Text helpPinsButtonText;
		public Text helpUnhideAllButtonText;
		public Text helpHideSelectedButtonText;
		public Text helpLayerMoreButtonText;
		public Text helpLayerModeButtonText;
		public Text helpLayerLessButtonText;
		public Text helpResetViewButtonText;
		public Text helpViewsButtonText;

		// Share Panel:
		public GameObject sharePanel;
		public Text shareTitleText;
		public Text shareEmailText;
		public Text shareFacebookText;
		public Text shareTwitterText;
		/// <summary>
		/// Email subject and body are private strings, null until assigned.
		/// </summary>
		private string shareEmailSubjectText;
		private string shareEmailBodyText;
		public Text shareRateText;

		// Info Panel:
		public GameObject infoPanel;
		public Text infoTitleText;
		public Text infoAppNameText;
		public Text infoText;
		public Text infoWebsiteText;
		public Text infoFacebookText;
		public Text infoYoutubeText;

		// Settings Panel:
		public GameObject settingsPanel;
		public Text settingsTitleText;
		public Text backgroundColorTitleText;
		public GameObject backgroundColor1Button;
		public GameObject backgroundColor2Button;
		public GameObject backgroundColor3Button;
		/// <summary>
		/// No initializer, so it starts at 0, which matches none of the three values listed until
		/// assigned.
		/// </summary>
		private int backgroundColor; // 1:Black, 2:White, 3:Gradient

		// Store panel:
		public GameObject storePanel;
		public Text storeTitleText;
		public Text storeInAppsTitleText;
		public Text storeAppsTitleText;
		public GameObject storeInAppsContentPanel;
		public GameObject storeInAppsPanel;
		public GameObject storeInApp1Panel;
		public Text storeInApp1NameText;
		public Text storeInApp1DescriptionText;
		public GameObject storeAppsContentPanel;
		public GameObject storeAppsPanel;
		public GameObject storeApp1Panel;
		public Text storeApp1NameText;
		/// <summary>
		/// Starts false.
		/// </summary>
		private bool storeCreated;

		// POV PANEL:
		// POV Panel:
		public GameObject povPanel;
		// Ant. Button:
		public GameObject povAntButton;
		// Pos. Button:
		public GameObject povPosButton;
		// Lat. Button:
		public GameObject povLatButton;
		// Med. Button:
		public GameObject povMedButton;
		// Sup. Button:
		public GameObject povSupButton;
		// Inf. Button:
		public GameObject povInfButton;
		// Ant. Button:
		public Text povAntButtonText;
		// Pos. Button:
		public Text povPosButtonText;
		// Lat. Button:
		public Text povLatButtonText;
		// Med. Button:
		public Text povMedButtonText;
		// Sup. Button:
		public Text  povSupButtonText;
		// Inf. Button:
		public Text povInfButtonText;
		//
		public GameObject povButtonAll;
		/// <summary>
		/// Besides the six named view buttons above, the panel has an "All" button and five
		/// numbered ones, each with its own Text.
		/// </summary>
		public GameObject povButton1;
		public GameObject povButton2;
		public GameObject povButton3;
		public GameObject povButton4;
		public GameObject povButton5;
		public Text povButtonAllText;
		public Text povButton1Text;
		public Text povButton2Text;
		public Text povButton3Text;
		public Text povButton4Text;
		public Text povButton5Text;


	// Filter
	private int numberOfVisibleGroups;
	public GameObject filterGroupsContainerPanel;
	public GameObject filterGroupsScrollPanel;
	public Text filterGroupsTitleText;
	public Text filterGroupsModelsTitleText;
	public Text filterGroupsPinsTitleText;

	public GameObject filterGroupsPanel;
	public GameObject filterGroupRowPanel;
	public Toggle filterGroupToggle;
	public Text filterGroupToggleText;
	public Toggle filterGroupPinsToggle;
	public Image filterGroupPinsImage;

	public GameObject filterGroupsCloseButton;

	/// <summary>
	/// ArrayList stores object, so items read back need a cast; this list and scenesArrayList start
	/// empty, while musclesLayersArrayList below is null until assigned.
	/// </summary>
	ArrayList groupsHierarchyArrayList = new ArrayList();
	GameObject groupBonesToggle;
	GameObject groupMusclesToggle;
	GameObject groupVeinsToggle;
	GameObject groupArteriesToggle;
	GameObject groupNervesToggle;
	GameObject groupBonesPinsToggle;
	GameObject groupMusclesPinsToggle;
	GameObject groupVeinsPinsToggle;
	GameObject groupArteriesPinsToggle;
	GameObject groupNervesPinsToggle;
	private bool pinsBonesEnabled;
	private bool groupBonesPinsToggleEnabled;
	private bool groupMusclesPinsToggleEnabled;
	private bool groupNervesPinsToggleEnabled;
	private bool groupVeinsPinsToggleEnabled;
	private bool groupArteriesPinsToggleEnabled;
	ArrayList musclesLayersArrayList;
	/// <summary>
	/// Layer counters all start at 0 and muscleLayerFound starts false.
	/// </summary>
	int currentMusclesLayer;
	int maxMusclesLayer;
	int minMusclesLayer;
	int lastMusclesLayer;
	bool muscleLayerFound;
	/// <summary>
	/// A plain string, so any comparison against it must match "multiLayers" exactly, case
	/// included.
	/// </summary>
	string musclesLayersMode = "multiLayers";
	private bool singleLayerMore;
	private bool singleLayerLess;
	/// <summary>
	/// Public, so the Inspector value replaces the default of 0.
	/// </summary>
	public int musclesLayerLevel;

	[NonSerialized]
	public static int regionId;
	private int region1;
	private int region2;
	private int region3;
	private int region4;
	public Button regionHeadButton;
	public Button regionTrunkButton;
	public Button regionUpperLimbButton;
	public Button regionLowerLimbButton;
	private int groupId;
	private bool bones_group;
	private bool muscles_group;
	private bool nerves_group;
	private bool veins_group;
	private bool arteries_group;

	ArrayList scenesArrayList = new ArrayList();
	public GameObject systemsPanel;
	public GameObject scenePanel;
	public GameObject sceneButton;
	public GameObject sceneLockImage;
	public Text sceneButtonText;
	public GameObject centerObj;
	[NonSerialized]
	public static bool internetConnection;
	public GameObject inAppCanvas;
	public GameObject inAppPanel;
	public Text inAppTitleText;
	public Text inAppDescriptionText;
	public GameObject inAppUnlockAllButton;
	public GameObject inAppRestoreButton;
	public Text inAppRestoreButtonText;
	public GameObject inAppNoInternetText;
	public GameObject inAppWaitingRawImage;
	public GameObject inAppErrorText;
	public GameObject inAppErrorInAppDisabledText;
	[NonSerialized]
	public static string inAppProduct1Password;
	[NonSerialized]
	public static string inAppProduct1PlayerPrefKey;
	[NonSerialized]
	public static string inAppProduct1PlayerPrefValue;
	private string product1PurchasedPref;
	/// <summary>
	/// Counters start at 1 and 2; being private, they cannot be changed from the Inspector.
	/// </summary>
	private int bannerCounter = 1;
	private int bannerCounterBlock = 2;
}
