/*
 * Shows one more muscle layer at a time and runs the startup setup for this script.
 * musclesLayerMore reads muscle ID and layer pairs from musclesLayersArrayList. It matches each
 * pair to a visible model by the number that follows the first five characters of the model's
 * name, then switches that model and the collider of its "Mus_MH" partner together. In
 * single-layer mode only the next layer stays visible; in multi-layer mode each call adds the next
 * layer on top of those already shown. Awake stores the desktop resolution that CalculateUiScale
 * later reads, and Start restores preferences, opens the database, sets colors, detects touch
 * input, sizes the UI and decides which store panels stay visible.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityScript.Lang;
using System;
using Boo.Lang.Runtime;
using UnityEngine.UI;
using System.Data; //This is needed to read .db via mono data sqlite
using Mono.Data.Sqlite; //This is needed to read .db via mono data sqlite
using CnControls; //Mobile controls (double tap only)


public partial class Camera_Script : MonoBehaviour
{
	/// <summary>
	/// Each call looks for models whose layer equals currentMusclesLayer + 1, then increments the
	/// counter. When no model has that layer, it calls itself again to try the next layer.
	/// lastMusclesLayer receives the final counter.
	/// </summary>
	public virtual  void  musclesLayerMore (){
		musclesLayerMoreButton.GetComponent<Animator>().Play("Pressed", -1, 0f);
		deselectAll();
		var muscleID = new int();
		var muscleLayer = new int();
		var i = 0;
		string modelName = null;
		var modelId = new int();
		if ( musclesLayersMode == "singleLayer" )  {
			// A preceding Less step is offset first. With the counter at 1 and singleLayerLess
			// set, the counter becomes 2 and the scan below looks for layer 3.
			if ( singleLayerLess == true )  {
				currentMusclesLayer ++;
			}
			singleLayerMore=true;
			singleLayerLess = false;
			musclesLayerLessButton.SetActive(true);
			muscleLayerFound=false;
			// Each entry is an ArrayList whose element 0 is a muscle ID and whose element 1 is
			// that muscle's layer number.
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(musclesLayersArrayList);
			while ( enumerator.MoveNext() )  {
				ArrayList each = (ArrayList)enumerator.Current;
				muscleID = RuntimeServices.UnboxInt32(each[0]);
				muscleLayer = RuntimeServices.UnboxInt32(each[1]);
				i  = 0;
				for(i = 0;i<musclesModelsVisibleArray.Length;i++){
					modelName = musclesModelsVisibleArray[i].name;
					// The model ID is the name with its first five characters removed. int.Parse
					// throws a FormatException if the remainder is not a whole number.
					modelId = int.Parse( modelName.Substring(5,modelName.Length-5) );
					if ( modelId == muscleID ) {
						// Listed muscles on the target layer are shown and listed muscles on any
						// other layer are hidden. With the counter at 2, only layer-3 muscles stay
						// active.
						if ( muscleLayer == (currentMusclesLayer+1) ) {
							muscleLayerFound=true;
							musclesModelsVisibleArray[i].SetActive(true);
							for(i=0;i<musclesModelsHiddenArray.Length;i++){
								// The partner model is found by the exact name "Mus_MH" plus the
								// ID, and its collider is enabled together with the visible model.
								if ( musclesModelsHiddenArray[i].name == "Mus_MH"+modelId ) {
									musclesModelsHiddenArray[i].GetComponent<Collider>().enabled = true;
								}
							}
						}
						else {
							musclesModelsVisibleArray[i].SetActive(false);
							for(i=0;i<musclesModelsHiddenArray.Length;i++){
								// The partner's collider is disabled together with the hidden
								// visible model.
								if ( musclesModelsHiddenArray[i].name == "Mus_MH"+modelId ) {
									musclesModelsHiddenArray[i].GetComponent<Collider>().enabled = false;
								}
							}
						}
					}
				}
			}
			// The counter advances even when nothing matched, so the recursive call below searches
			// one layer deeper.
			currentMusclesLayer ++;
			// Example: if layer 4 has no entries, this call moves on to layer 5. singleLayerLess
			// is already false, so the recursive call does not bump the counter a second time.
			if ( muscleLayerFound == false ) {
				musclesLayerMore();
			}
			// Trace with maxMusclesLayer at 5: layer 5 is shown, the counter reaches 5, the button
			// is hidden and dimmed to alpha 0.9, and the counter is pulled back to 4.
			if ( currentMusclesLayer == maxMusclesLayer ) {
				musclesLayerMoreButton.SetActive(false);
				var buttonColor = musclesLayerMoreButton.GetComponent<Image>().color;
				buttonColor.a= 0.9f;
				musclesLayerMoreButton.GetComponent<Image>().color = buttonColor;
				currentMusclesLayer = maxMusclesLayer - 1;
				singleLayerMore=false;
			}
		}
		// Models on other layers are left untouched here, so layers accumulate instead of
		// replacing one another.
		if ( musclesLayersMode == "multiLayers" ) {
			musclesLayerLessButton.SetActive(true);
			muscleLayerFound=false;
			IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(musclesLayersArrayList);
			while ( enumerator2.MoveNext() )  {
				ArrayList each2 = (ArrayList)enumerator2.Current;
				muscleID = RuntimeServices.UnboxInt32(each2[0]);
				muscleLayer = RuntimeServices.UnboxInt32(each2[1]);
				i  = 0;
				for(i = 0;i<musclesModelsVisibleArray.Length;i++){
					modelName = musclesModelsVisibleArray[i].name;
					modelId = int.Parse( modelName.Substring(5,modelName.Length-5) );
					// ID and layer are checked together, so a model becomes active only for the
					// single layer being added.
					if ( modelId == muscleID  &&  muscleLayer == (currentMusclesLayer+1) ) {
						muscleLayerFound=true;
						var hiddenByUser = false;
						// Models the user hid by hand stay hidden while layers are added.
						if (hiddenByUserVisibleModelsArray.length > 0) {
							// This is a linear scan by name. Once any entry matches, hiddenByUser
							// stays true and the model is not reactivated.
							for(var j=0;j<hiddenByUserVisibleModelsArray.length;j++) {
								if (object.Equals(musclesModelsVisibleArray[i].name, hiddenByUserVisibleModelsArray[j])) {
									hiddenByUser = true;
								}
							}
							if ( hiddenByUser == false ) {
								musclesModelsVisibleArray[i].SetActive(true);
								for(i=0;i<musclesModelsHiddenArray.Length;i++){
									if ( musclesModelsHiddenArray[i].name == "Mus_MH"+modelId ) {
										musclesModelsHiddenArray[i].GetComponent<Collider>().enabled = true;
									}
								}
							}
						}
						else {
							musclesModelsVisibleArray[i].SetActive(true);
							for(i=0;i<musclesModelsHiddenArray.Length;i++){
								if ( musclesModelsHiddenArray[i].name == "Mus_MH"+modelId ) {
									musclesModelsHiddenArray[i].GetComponent<Collider>().enabled = true;
								}
							}
						}
					}
				}
			}
			// The counter advances and recursion happens just as in single-layer mode, skipping
			// layers that have no entries.
			currentMusclesLayer ++;
			if ( muscleLayerFound == false ) {
				musclesLayerMore();
			}
			// When the deepest layer is reached, the More button is hidden and dimmed. The counter
			// keeps the value max, unlike single-layer mode.
			if ( currentMusclesLayer == maxMusclesLayer ) {
				musclesLayerMoreButton.SetActive(false);
				var buttonColor2 = musclesLayerMoreButton.GetComponent<Image>().color;
				buttonColor2.a= 0.9f;
				musclesLayerMoreButton.GetComponent<Image>().color = buttonColor2;
				// The unhide controls are turned off only when the user-hidden list is empty at
				// this point.
				if (hiddenByUserVisibleModelsArray.length == 0) {
					unhideAllButton.GetComponent<Button>().interactable = false;
					unhideAllButtonText.GetComponent<Button>().interactable = false;
				}
				
			}
		}
		// This runs after either branch. If musclesLayersMode matches neither string, only the
		// animation and deselectAll take effect, and the unchanged counter is copied.
		lastMusclesLayer = currentMusclesLayer;
	}

	/// <summary>
	/// Awake runs before Start, so isTouchDevice here still holds its value from before Start sets
	/// it by platform. dispalyResolution set here is what CalculateUiScale uses on non-touch
	/// devices.
	/// </summary>
	public virtual void  Awake (){
		if(isTouchDevice == false) {
			dispalyResolution = Screen.currentResolution;
			Screen.SetResolution(dispalyResolution.width,dispalyResolution.height,true);
			fullScreenMode = false;
		}
		// The starting orientation is guessed from the aspect ratio. A screen wider than it is
		// tall counts as LandscapeLeft; anything else, including a square screen, counts as
		// Portrait.
		lastDeviceOrientation = Screen.width > Screen.height ? DeviceOrientation.LandscapeLeft : DeviceOrientation.Portrait;
	}

	/// <summary>
	/// Restores saved settings first, then opens the database, configures the UI and screen
	/// metrics, and finally decides which store panels remain visible.
	/// </summary>
	public virtual void Start (){
		var TRUE = true;
		inAppProduct1Password = "YOUR_PREFS_PASSWORD";
		inAppProduct1PlayerPrefKey = "product1";
		inAppProduct1PlayerPrefValue = "unlockScenes";
		// The saved string is read through SecurePlayerPrefs with inAppProduct1Password and is
		// compared near the end of Start with inAppProduct1PlayerPrefValue. If the key is absent,
		// product1PurchasedPref keeps whatever value it already had.
		if ( SecurePlayerPrefs.HasKey(inAppProduct1PlayerPrefKey) == TRUE ) {
			product1PurchasedPref = SecurePlayerPrefs.GetString(inAppProduct1PlayerPrefKey,inAppProduct1Password);
		}
		if (!SystemInfo.supportsImageEffects) Debug.Log("Image effects not supported");
		if (!SystemInfo.supportsRenderTextures) Debug.Log("Render textures not supported");
		osType = Application.platform == RuntimePlatform.IPhonePlayer ? "ios" : Application.platform == RuntimePlatform.Android ? "android" : "desktop";
		// The drag threshold grows with the canvas scale. A scale factor of 2 gives 100 pixels of
		// movement before input counts as a drag.
		EventSystem.pixelDragThreshold = (int)(50 * menuSystemsCanvas.scaleFactor);
		// Background color index 1 is used when no preference was ever saved.
		if ( PlayerPrefs.HasKey("backgroundColorPref") == TRUE ) {
			backgroundColor = PlayerPrefs.GetInt("backgroundColorPref");
			chooseBackgroundColor(backgroundColor);
		}
		else {
			chooseBackgroundColor(1);
		}
		if ( PlayerPrefs.HasKey("langPref") == TRUE ) {
			lang = PlayerPrefs.GetString("langPref");
			changeLanguageMain(lang);
		}
		else {
			// Without a saved preference, the system language's enum name, such as "English", is
			// used. That is the same form compared below when choosing the secondary language.
			lang = Application.systemLanguage.ToString();
			changeLanguageMain(lang);
		}
		Debug.Log("lang: "+Application.systemLanguage.ToString());
		if ( PlayerPrefs.HasKey("lang2Pref") == TRUE ) {
			lang2 = PlayerPrefs.GetString("lang2Pref");
			changeLanguageSecondary(lang2);
		}
		else {
			// The secondary language defaults to Latin for English users and to English for
			// everyone else, so the two languages differ.
			if (lang == "English") lang2 = "Latin"; else lang2 = "English";
			changeLanguageSecondary(lang2);
		}
		if ( PlayerPrefs.HasKey("helpButtonPressedPref") == TRUE ) {
			helpButtonPressed = PlayerPrefs.GetInt("helpButtonPressedPref");
		}
		else {
			helpButtonPressed = 0;
		}
	
		// The database is opened here, before any menu is shown.
		db = new dbAccess(); //open data base
		db.OpenDB(DatabaseName);
		Debug.Log("SystemInfo.systemMemorySize:"+SystemInfo.systemMemorySize);
		Debug.Log("SystemInfo.graphicsMemorySize:"+SystemInfo.graphicsMemorySize);
		// Android devices with less system memory than deviceMemoryLimit get antialiasing turned
		// off. systemMemorySize is reported in megabytes.
		if ( osType == "android" && SystemInfo.systemMemorySize < deviceMemoryLimit ) QualitySettings.antiAliasing = 0;
		showMenuSystems();
		hideMenu3D();
		galleryCanvas.SetActive(false);
		loadingCanvas.SetActive(false);
		buttonCloseMenuSystems.SetActive(false);
		selectedBonesColor = new Color(1.0f,0.9f,0.5f,0.4f);
		selectedMusclesColor = new Color(1.0f,0.9f,0.1f,0.4f);
		selectedNervesColor = new Color(1.0f,0.96f,0.6f,1.0f);
		selectedVeinsColor = new Color(0.44f,0.64f,1.0f,1.0f);
		selectedArteriesColor = new Color(1.0f,0.25f,0.25f,1.0f);
		unselectedBonesColor = new Color(1.0f,1.0f,1.0f,1.0f);
		unselectedMusclesColor = new Color(1.0f,1.0f,1.0f,1.0f);
		unselectedNervesColor = new Color(0.81f,0.76f,0.29f,1.0f);
		unselectedVeinsColor = new Color(0.13f,0.29f,0.7f,1.0f);
		unselectedArteriesColor = new Color(0.62f,0.0f,0.0f,1.0f);
		selectedPinColor = new Color(1.0f,1.0f,1.0f);
		pinsBonesColor = new Color(1.0f,0.93f,0.15f);
		pinsMusclesColor = new Color(1.0f,0.93f,0.15f);
		pinsNervesColor = new Color(1.0f,0.93f,0.15f);
		pinsVeinsColor = new Color(1.0f,0.93f,0.15f);
		pinsArteriesColor = new Color(1.0f,0.93f,0.15f);
		screenDpi = Screen.dpi;
		// Screen.dpi is 0 when the platform cannot report it, and 96 is used instead so the
		// divisions below stay finite.
		if (Screen.dpi == 0) screenDpi = 96;
		// Pixel size divided by dpi gives the physical size in inches.
		deviceScreenWidth = Screen.width/screenDpi;
		deviceScreenHeight = Screen.height/screenDpi;
		screenRes = Screen.width*Screen.height;
		if ( Application.platform == RuntimePlatform.Android ||  Application.platform == RuntimePlatform.IPhonePlayer) {
			isTouchDevice = true;
			// The diagonal is computed in inches. A 960x1440 screen at 480 dpi measures 2 by 3
			// inches, giving a diagonal of about 3.61.
			deviceSize = Mathf.Sqrt(Mathf.Pow(Screen.width/screenDpi,2) + Mathf.Pow(Screen.height/screenDpi,2));
		}
		else {
			isTouchDevice = false;
		}
		// Non-touch platforms replace the help images with mouse versions loaded from Resources.
		// Resources.Load returns null if a path is missing.
		if(isTouchDevice == false) {
			helpOneFingerImage.GetComponent<Image>().sprite = Resources.Load("UI/UI Textures/Mouse_Rotation",typeof(Sprite)) as Sprite;
			helpTwoFingersMoveImage.GetComponent<Image>().sprite = Resources.Load("UI/UI Textures/Mouse_Pan",typeof(Sprite)) as Sprite;
			helpTwoFingersZoomImage.GetComponent<Image>().sprite = Resources.Load("UI/UI Textures/Mouse_Zoom",typeof(Sprite)) as Sprite;
			helpSingleTapImage.GetComponent<Image>().sprite = Resources.Load("UI/UI Textures/Mouse_Tap",typeof(Sprite)) as Sprite;
			helpDoubleTapModelImage.GetComponent<Image>().sprite = Resources.Load("UI/UI Textures/Mouse_TapDouble",typeof(Sprite)) as Sprite;
			helpDoubleTapPinImage.GetComponent<Image>().sprite = Resources.Load("UI/UI Textures/Mouse_TapDouble",typeof(Sprite)) as Sprite;
		}
		lastScreenWidth = Screen.width;
		lastScreenHeight = Screen.height;
		// The camera is placed on the z axis at cameraPosZ before the UI scale is computed.
		Camera.main.transform.position = new Vector3(0,0,cameraPosZ);
		CalculateUiScale();
		// On touch devices each button's highlighted color is set equal to its normal color.
		// ColorBlock is a struct, so it must be copied, edited and assigned back; editing
		// colors.highlightedColor in place would not compile.
		if (isTouchDevice == TRUE) {
			var normalColor = pinsButton.GetComponent<Button>().colors.normalColor;
			ColorBlock mouseHighlightViaControllerKeyboardColor = pinsButton.GetComponent<Button>().colors;
			mouseHighlightViaControllerKeyboardColor.highlightedColor = normalColor;
			pinsButton.GetComponent<Button>().colors = mouseHighlightViaControllerKeyboardColor;
			normalColor = unhideAllButton.GetComponent<Button>().colors.normalColor;
			mouseHighlightViaControllerKeyboardColor  = unhideAllButton.GetComponent<Button>().colors;
			mouseHighlightViaControllerKeyboardColor.highlightedColor = normalColor;
			unhideAllButton.GetComponent<Button>().colors = mouseHighlightViaControllerKeyboardColor ;
			normalColor = hideButton.GetComponent<Button>().colors.normalColor;
			mouseHighlightViaControllerKeyboardColor  = hideButton.GetComponent<Button>().colors;
			mouseHighlightViaControllerKeyboardColor.highlightedColor = normalColor;
			hideButton.GetComponent<Button>().colors = mouseHighlightViaControllerKeyboardColor ;
			normalColor = musclesLayerMoreButton.GetComponent<Button>().colors.normalColor;
			mouseHighlightViaControllerKeyboardColor  = musclesLayerMoreButton.GetComponent<Button>().colors;
			mouseHighlightViaControllerKeyboardColor.highlightedColor = normalColor;
			musclesLayerMoreButton.GetComponent<Button>().colors = mouseHighlightViaControllerKeyboardColor ;
			normalColor = musclesLayersModeButton.GetComponent<Button>().colors.normalColor;
			mouseHighlightViaControllerKeyboardColor  = musclesLayersModeButton.GetComponent<Button>().colors;
			mouseHighlightViaControllerKeyboardColor.highlightedColor = normalColor;
			musclesLayersModeButton.GetComponent<Button>().colors = mouseHighlightViaControllerKeyboardColor ;
			normalColor = musclesLayerLessButton.GetComponent<Button>().colors.normalColor;
			mouseHighlightViaControllerKeyboardColor  = musclesLayerLessButton.GetComponent<Button>().colors;
			mouseHighlightViaControllerKeyboardColor.highlightedColor = normalColor;
			musclesLayerLessButton.GetComponent<Button>().colors = mouseHighlightViaControllerKeyboardColor ;
			normalColor = centerViewButton.GetComponent<Button>().colors.normalColor;
			mouseHighlightViaControllerKeyboardColor  = centerViewButton.GetComponent<Button>().colors;
			mouseHighlightViaControllerKeyboardColor.highlightedColor = normalColor;
			centerViewButton.GetComponent<Button>().colors = mouseHighlightViaControllerKeyboardColor ;
			normalColor = povButton.GetComponent<Button>().colors.normalColor;
			mouseHighlightViaControllerKeyboardColor  = povButton.GetComponent<Button>().colors;
			mouseHighlightViaControllerKeyboardColor.highlightedColor = normalColor;
			povButton.GetComponent<Button>().colors = mouseHighlightViaControllerKeyboardColor ;
			normalColor = systemsButton.GetComponent<Button>().colors.normalColor;
			mouseHighlightViaControllerKeyboardColor  = systemsButton.GetComponent<Button>().colors;
			mouseHighlightViaControllerKeyboardColor.highlightedColor = normalColor;
			systemsButton.GetComponent<Button>().colors = mouseHighlightViaControllerKeyboardColor ;
			normalColor = filterButton.GetComponent<Button>().colors.normalColor;
			mouseHighlightViaControllerKeyboardColor  = filterButton.GetComponent<Button>().colors;
			mouseHighlightViaControllerKeyboardColor.highlightedColor = normalColor;
			filterButton.GetComponent<Button>().colors = mouseHighlightViaControllerKeyboardColor ;
			normalColor = languageButton.GetComponent<Button>().colors.normalColor;
			mouseHighlightViaControllerKeyboardColor  = languageButton.GetComponent<Button>().colors;
			mouseHighlightViaControllerKeyboardColor.highlightedColor = normalColor;
			languageButton.GetComponent<Button>().colors = mouseHighlightViaControllerKeyboardColor ;
			normalColor = helpButton.GetComponent<Button>().colors.normalColor;
			mouseHighlightViaControllerKeyboardColor  = helpButton.GetComponent<Button>().colors;
			mouseHighlightViaControllerKeyboardColor.highlightedColor = normalColor;
			helpButton.GetComponent<Button>().colors = mouseHighlightViaControllerKeyboardColor ;
			normalColor = shareButton.GetComponent<Button>().colors.normalColor;
			mouseHighlightViaControllerKeyboardColor  = shareButton.GetComponent<Button>().colors;
			mouseHighlightViaControllerKeyboardColor.highlightedColor = normalColor;
			shareButton.GetComponent<Button>().colors = mouseHighlightViaControllerKeyboardColor ;
			normalColor = infoButton.GetComponent<Button>().colors.normalColor;
			mouseHighlightViaControllerKeyboardColor  = infoButton.GetComponent<Button>().colors;
			mouseHighlightViaControllerKeyboardColor.highlightedColor = normalColor;
			infoButton.GetComponent<Button>().colors = mouseHighlightViaControllerKeyboardColor ;
			normalColor = settingsButton.GetComponent<Button>().colors.normalColor;
			mouseHighlightViaControllerKeyboardColor  = settingsButton.GetComponent<Button>().colors;
			mouseHighlightViaControllerKeyboardColor.highlightedColor = normalColor;
			settingsButton.GetComponent<Button>().colors = mouseHighlightViaControllerKeyboardColor ;
			normalColor = storeButton.GetComponent<Button>().colors.normalColor;
			mouseHighlightViaControllerKeyboardColor  = storeButton.GetComponent<Button>().colors;
			mouseHighlightViaControllerKeyboardColor.highlightedColor = normalColor;
			storeButton.GetComponent<Button>().colors = mouseHighlightViaControllerKeyboardColor ;
			normalColor = hideInterfaceButton.GetComponent<Button>().colors.normalColor;
			mouseHighlightViaControllerKeyboardColor  = hideInterfaceButton.GetComponent<Button>().colors;
			mouseHighlightViaControllerKeyboardColor.highlightedColor = normalColor;
			hideInterfaceButton.GetComponent<Button>().colors = mouseHighlightViaControllerKeyboardColor ;
		}
		var FALSE = false;
		var product1Buyed = false;
		var product2Buyed = false;
		int i;
		Debug.Log("product1PurchasedPref:"+product1PurchasedPref);
		Debug.Log("inAppProduct1PlayerPrefValue:"+inAppProduct1PlayerPrefValue);
		// When the saved string differs from the unlock value, the in-app offer and the store
		// button are shown.
		if (product1PurchasedPref != inAppProduct1PlayerPrefValue) {
			storeInAppsContentPanel.SetActive(true);
			storeInApp1Panel.SetActive(true);
			storeButton.SetActive(true);
			// product1Buyed becomes true if any child of storeAppsPanel is active. If none is, the
			// apps content panel is hidden.
			for(i=0;i<storeAppsPanel.transform.childCount;i++) {
				if(storeAppsPanel.transform.GetChild(i).gameObject.activeSelf == TRUE ) {
					product1Buyed = TRUE;
				}
			}
			if(product1Buyed == FALSE) {
				storeAppsContentPanel.SetActive(false);
			}
		}
		else {
			// When the unlock value matches, the first in-app panel is hidden. Each content panel
			// is hidden if its container has no active child.
			storeInApp1Panel.SetActive(false);
			for(i=0;i<storeInAppsPanel.transform.childCount;i++) {
				if(storeInAppsPanel.transform.GetChild(i).gameObject.activeSelf == TRUE ) {
					product2Buyed = TRUE;
				}
			}
			if(product2Buyed == FALSE) {
				storeInAppsContentPanel.SetActive(false);
			}
			for(i=0;i<storeAppsPanel.transform.childCount;i++) {
				if(storeAppsPanel.transform.GetChild(i).gameObject.activeSelf == TRUE ) {
					product1Buyed = TRUE;
				}
			}
			if(product1Buyed == FALSE) {
				storeAppsContentPanel.SetActive(false);
			}
			// The store button disappears only when both containers lack an active child.
			if(product2Buyed == FALSE && product1Buyed == FALSE) {
				storeButton.SetActive(false);
			}
		}
	}

	/// <summary>
	/// On touch devices the shorter screen side is converted to inches. For example, 1080x1920 at
	/// 480 dpi gives 2.25 inches, with 72 dpi used when dpi is unknown. On desktop the resolution
	/// height stored by Awake is used as-is, so deviceSmallerSide stays in pixels there.
	/// </summary>
	public virtual void CalculateUiScale (){
		if(isTouchDevice == true){
			if( Screen.width > Screen.height) {
				screenSmallerSide = Screen.height;
			}
			else {
				screenSmallerSide = Screen.width;
			}
			if( Screen.dpi > 0 ) {
				deviceSmallerSide = screenSmallerSide/Screen.dpi;
			}
			else {
				deviceSmallerSide = screenSmallerSide/72.0f;
			}
		}
		else {
			screenSmallerSide = dispalyResolution.height;
			deviceSmallerSide = screenSmallerSide;
		}
	}

	/// <summary>
	/// Unity calls this with true when the app pauses and false when it resumes, and suspended
	/// mirrors that value.
	/// </summary>
	public virtual void OnApplicationPause(bool pauseStatus){
		suspended = pauseStatus;
	}

}
