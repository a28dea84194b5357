/*
 * Drives three connected parts of the menu: the region and scene list, the in-app purchase
 * prompts, and stepping through muscle layers. chooseRegion highlights one region button, stores
 * regionId and rebuilds the scene grid through load_SystemsRows. That method sets the shared
 * groupId field before each scenesReadDB call and gives every scene button a listener that calls
 * load_scene. load_scene either opens the purchase banner through startInApp, which waits for the
 * checkInternet coroutine to set internetConnection, or starts loading the scene. unlockAllScenes
 * re-reads the purchase value and rebuilds the grid. The muscle layer methods share
 * currentMusclesLayer, musclesLayersMode and the singleLayerMore/singleLayerLess flags, so their
 * order of calls matters.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Networking;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Runtime.InteropServices;


public partial class Camera_Script : MonoBehaviour
{
    /// <summary>
    /// Resets all four region buttons to their off sprite and grey text, then lights only the one
    /// matching regId. Any regId is stored and the rows are rebuilt, even when no button matches.
    /// </summary>
    public virtual void chooseRegion(int regId)
    {
        //Set all Regions buttons to Off color sprite
        ((Image)regionHeadButton.GetComponent(typeof(Image))).sprite = Resources.Load("UI/UI Textures/REGION_Head", typeof(Sprite)) as Sprite;
        ((Image)regionTrunkButton.GetComponent(typeof(Image))).sprite = Resources.Load("UI/UI Textures/REGION_Trunk", typeof(Sprite)) as Sprite;
        ((Image)regionUpperLimbButton.GetComponent(typeof(Image))).sprite = Resources.Load("UI/UI Textures/REGION_Upper", typeof(Sprite)) as Sprite;
        ((Image)regionLowerLimbButton.GetComponent(typeof(Image))).sprite = Resources.Load("UI/UI Textures/REGION_Lower", typeof(Sprite)) as Sprite;
        
        //Set all Region text color to OFF
        ((Text)regionHeadButton.GetComponentInChildren(typeof(Text))).color = new Color(0.51f, 0.51f, 0.51f);
        ((Text)regionTrunkButton.GetComponentInChildren(typeof(Text))).color = new Color(0.51f, 0.51f, 0.51f);
        ((Text)regionUpperLimbButton.GetComponentInChildren(typeof(Text))).color = new Color(0.51f, 0.51f, 0.51f);
        ((Text)regionLowerLimbButton.GetComponentInChildren(typeof(Text))).color = new Color(0.51f, 0.51f, 0.51f);
        
        //Set Region text color to ON
        regionId = regId;

        string regionName = null;
        // Ids map as 1 Head, 2 Trunk, 3 Upper Limb, 4 Lower Limb. Any other value, such as 0,
        // leaves every region button in the off state.
        if (regionId == 1)
        {
            regionName = "Head";
            ((Image)regionHeadButton.GetComponent(typeof(Image))).sprite = Resources.Load("UI/UI Textures/REGION_Head_ON", typeof(Sprite)) as Sprite;
            ((Text)regionHeadButton.GetComponentInChildren(typeof(Text))).color = new Color(1f, 1f, 1f);
        }
        else if (regionId == 2)
        {
            regionName = "Trunk";
            ((Image)regionTrunkButton.GetComponent(typeof(Image))).sprite = Resources.Load("UI/UI Textures/REGION_Trunk_ON", typeof(Sprite)) as Sprite;
            ((Text)regionTrunkButton.GetComponentInChildren(typeof(Text))).color = new Color(1f, 1f, 1f);
        }
        else if (regionId == 3)
        {
            regionName = "Upper Limb";
            ((Image)regionUpperLimbButton.GetComponent(typeof(Image))).sprite = Resources.Load("UI/UI Textures/REGION_Upper_ON", typeof(Sprite)) as Sprite;
            ((Text)regionUpperLimbButton.GetComponentInChildren(typeof(Text))).color = new Color(1f, 1f, 1f);
        }
        else if (regionId == 4)
        {
            regionName = "Lower Limb";
            ((Image)regionLowerLimbButton.GetComponent(typeof(Image))).sprite = Resources.Load("UI/UI Textures/REGION_Lower_ON", typeof(Sprite)) as Sprite;
            ((Text)regionLowerLimbButton.GetComponentInChildren(typeof(Text))).color = new Color(1f, 1f, 1f);
        }

        // Rebuilds the scene panels for the current language and purchase state. The width check
        // below reads systemsPanel after this call.
        load_SystemsRows();
        
        // If the width of the row in Menu Systems is bigger than the width of the screen, enable Horizontal ScrollBar
        if (((RectTransform)systemsPanel.GetComponent(typeof(RectTransform))).rect.width * menuSystemsCanvas.scaleFactor > Screen.width)
        {
                ((ScrollRect)menuSystemsScrollRect.GetComponent(typeof(ScrollRect))).horizontal = true;
                ((ScrollRect)menuSystemsScrollRect.GetComponent(typeof(ScrollRect))).horizontalScrollbar.value = 0;
                // The panel width is in canvas units, so it is multiplied by scaleFactor before
                // comparing it with Screen.width in pixels. For example, 1200 × 1.5 = 1800 is
                // greater than 1080, so horizontal scrolling is enabled and starts at the left end
                // (value 0).
                menuSystemsScrollbar.SetActive(true);
        }
        else if (((RectTransform)systemsPanel.GetComponent(typeof(RectTransform))).rect.width * menuSystemsCanvas.scaleFactor < Screen.width)
        {
                ((ScrollRect)menuSystemsScrollRect.GetComponent(typeof(ScrollRect))).horizontal = false;
                ((ScrollRect)menuSystemsScrollRect.GetComponent(typeof(ScrollRect))).horizontalScrollbar.value = 0.5f;
                // A narrower panel disables scrolling and centres the bar at 0.5. A width exactly
                // equal to the screen matches neither branch and keeps the previous scroll
                // settings.
                menuSystemsScrollbar.SetActive(false);
        }
        
    }

    /// <summary>
    /// Reads the group rows and keeps their ids from column 0, then queues every existing panel for
    /// destruction. For each group it reads that group's scenes and builds one panel per scene,
    /// holding a button, an icon and, when the scene is locked, a lock image.
    /// </summary>
    public virtual void load_SystemsRows()
    {
        
        // The counter runs across all groups, so panel names stay unique over the whole list. If
        // the first group has 3 scenes, they become panels 0–2, and the next group's first scene
        // becomes panel 3.
        int scenePanelCount = 0;

        ArrayList systemsIdArrayList = groupsReadDB();
        
        
        UnityScript.Lang.Array systemIdArray = new UnityScript.Lang.Array();
        

		// Only column 0 of each group row is used. Convert.ToInt32 throws if that value is not
		// numeric.
		foreach(ArrayList row in systemsIdArrayList) {
			
			int group_id = System.Convert.ToInt32(row[0]);
			
			
			systemIdArray.Add(group_id);
			

			
			}
        
        
        int i = 0;
        // Destroy takes effect at the end of the frame, so childCount does not shrink during this
        // loop and every old child is reached. The old panels stay alongside the new ones until
        // the frame ends.
        for (i = 0; i < systemsPanel.transform.childCount; i++) {
            Destroy(systemsPanel.transform.GetChild(i).gameObject);

            }
                
        
        for (i = 0; i < systemIdArray.length; i++) {
            
         	// groupId is a field, and it is set just before scenesReadDB. The scene query runs
         	// once per group.
         	groupId = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(systemIdArray[i]);
         	
         	scenesArrayList = scenesReadDB();
         	
         	UnityScript.Lang.Array scenesIdArray = new UnityScript.Lang.Array();
         	
         	UnityScript.Lang.Array scenesNameArray = new UnityScript.Lang.Array();
         	
         	UnityScript.Lang.Array scenesLabelArray = new UnityScript.Lang.Array();
         	
         	string sceneLabel = null;         	
						
			
			// Scene row columns are: 0 id, 1 base name, and 2–10 labels for it, fr, de, jp, ko,
			// zh, ru, es and pt in that order. Any other languageMain value falls back to column 1
			// as the label.
			foreach(ArrayList row in scenesArrayList) {
				
				int scene_id = System.Convert.ToInt32(row[0]);
				
				if (languageMain == "it") {
				   
				   sceneLabel = Convert.ToString(row[2]);
				   
				   }
				   
				   else if (languageMain == "fr") {
				   
				   sceneLabel = Convert.ToString(row[3]);
				   
				   }
				   
				   else if (languageMain == "de") {
				   
				   sceneLabel = Convert.ToString(row[4]);
				   
				   }
				   
				   else if (languageMain == "jp") {
				   
				   sceneLabel = Convert.ToString(row[5]);
				   
				   }
				   
				   else if (languageMain == "ko") {
				   
				   sceneLabel = Convert.ToString(row[6]);
				   
				   }
				   
				   else if (languageMain == "zh") {
				   
				   sceneLabel = Convert.ToString(row[7]);
				   
				   }
				   
				   else if (languageMain == "ru") {
				   
				   sceneLabel = Convert.ToString(row[8]);
				   
				   }
				   
				   else if (languageMain == "es") {
				   
				   sceneLabel = Convert.ToString(row[9]);
				   
				   }
				   
				   else if (languageMain == "pt") {
				   
				   sceneLabel = Convert.ToString(row[10]);
				   
				   }
				   
				   else {
				   
				   sceneLabel = Convert.ToString(row[1]);
				   
				   }
				   
				// The name always comes from column 1, whatever the language. It is the value
				// load_scene compares with lastScene, while the label is only display text.
				string scene_name = Convert.ToString(row[1]);   
				
				scenesIdArray.Add(scene_id);
				
				scenesNameArray.Add(scene_name);
				
				scenesLabelArray.Add(sceneLabel);

				}


            // Add Scenes Buttons
            for (var sceneIndex = 0; sceneIndex < scenesNameArray.length; sceneIndex++) {
                
            	// The three arrays are filled in the same loop, so one index refers to the id,
            	// name and label of the same scene.
            	int tempSceneId = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(scenesIdArray[sceneIndex]);
				
				string tempSceneName = Convert.ToString(scenesNameArray[sceneIndex]);
				
				//Instantiate Scene Panel	
				GameObject scenePanelInstance = (GameObject) Instantiate(scenePanel);
				
				//SetParent Scene Panel
				scenePanelInstance.transform.SetParent(systemsPanel.transform, false);
				
				((Text)sceneButtonText.GetComponent(typeof(Text))).text = Convert.ToString(scenesLabelArray[sceneIndex]);
				
				//Instantiate Scene Button
				GameObject btnTemplateObject = (GameObject) Instantiate(sceneButton);
				
                
                //Change the name of Scene Panel
                scenePanelInstance.name = "Scene Panel " + scenePanelCount;
                
                //Initialize the SceneButton Component
                Button btnTemplate = (Button) btnTemplateObject.GetComponent(typeof(Button));
                
                //Add listener to the SceneButton and Load Scene defined by tempSceneId
                AddListenerLoadScene(btnTemplate, tempSceneId, tempSceneName);
                
                //SetParent SceneButton to Scene Panel
                btnTemplate.transform.SetParent(scenePanelInstance.transform, false);
                
                //Load Icon Image defined by tempSceneId
                ((Image)btnTemplate.GetComponent(typeof(Image))).sprite = Resources.Load("UI/Scene Icons/Scene_Icon_" + tempSceneId, typeof(Sprite)) as Sprite;
                
                // A lock image is added only when the stored purchase value differs from the
                // purchased value and the scene id is not one of 1, 3, 7, 8 or 13. For example,
                // scene 5 gets a lock before purchase and scene 7 never does. load_scene checks
                // the same id list.
                if (product1PurchasedPref != inAppProduct1PlayerPrefValue && tempSceneId != 1 && tempSceneId != 3 && tempSceneId != 7 && tempSceneId != 8 && tempSceneId != 13) {
                
                    //Instantiate Scene Lock Image
                    GameObject sceneLockImageInstance = (GameObject) Instantiate(sceneLockImage);
                    
                    //SetParent Scene Lock Image
                    sceneLockImageInstance.transform.SetParent(scenePanelInstance.transform, false);
                
                }
                
                
                // Advanced once per scene, across all groups.
                scenePanelCount = scenePanelCount + 1;                
            }
        }
    }

    /// <summary>
    /// Each call has its own scId and sceneName parameters, so each button's delegate holds its own
    /// scene id and name rather than a shared value.
    /// </summary>
    public virtual void AddListenerLoadScene(Button button, int scId, string sceneName)
    {
		// RemoveAllListeners clears listeners added from script; persistent listeners set in the
		// Inspector stay on the button.
		button.onClick.RemoveAllListeners();
        button.onClick.AddListener(delegate {
            load_scene(scId, sceneName);
        });
    }


    /// <summary>
    /// Run after a purchase. It re-reads the stored purchase value, rebuilds the scene grid without
    /// locks, closes any open banner or store, then hides each store category that has no active
    /// product, and the store button when both are empty.
    /// </summary>
    public virtual void unlockAllScenes()
    {
        
        bool activeVar = true;
        
        // Get InApp Product Password from Secure PlayerPrefs
        product1PurchasedPref = SecurePlayerPrefs.GetString(inAppProduct1PlayerPrefKey, inAppProduct1Password);
        
        // Calls chooseRegion with the current regionId so load_SystemsRows builds the panels again
        // with the new purchase value and drops the lock images.
        chooseRegion(regionId);
        
        // Close the store if it's open
        if (inAppCanvas.activeSelf == activeVar)
        {
            closeInAppBanner();
        }
        if (storePanel.activeSelf == activeVar)
        {
            closeStore();
        }
        
        // Hidden before the scans below, so if this panel is one of the scanned children it no
        // longer counts as active.
        storeInApp1Panel.SetActive(false);
        
        //Check if there is any In-App product active after closing In-App products in Store
        bool activeInAppProduct = false;
        // Sets the flag if any child is active. With three children that are all inactive, the
        // flag stays false and the category is hidden.
        for (var l = 0; l < storeInAppsPanel.transform.childCount; l++) {
            if (storeInAppsPanel.transform.GetChild(l).gameObject.activeSelf == activeVar)
            {
                activeInAppProduct = true;
            }
        }
        
        //If there is NO In-App product active, hide the In-App category
        if (!activeInAppProduct)
        {
            storeInAppsContentPanel.SetActive(false);
        }
        
        //Check if there is any app product active after closing Apps products in Store
        bool activeAppProduct = false;
        for (var l = 0; l < storeAppsPanel.transform.childCount; l++) {
            if (storeAppsPanel.transform.GetChild(l).gameObject.activeSelf == activeVar)
            {
                activeAppProduct = true;
            }
        }
        
        //If there is NO App product active, hide the App category
        if (!activeAppProduct)
        {
            storeAppsContentPanel.SetActive(false);
        }
        
        //If there is NO In-App and App products active, hide the Store Button and Panel
        if (!activeInAppProduct && !activeAppProduct)
        {            
            // The store button is hidden only when both the in-app and the app categories have no
            // active product.
            storeButton.SetActive(false);
        }
        
    }

    /// <summary>
    /// Shows a spinner and tries a first request. Only if that request reports an error does it try
    /// a second address. internetConnection is then set from the error of whichever request ran
    /// last.
    /// </summary>
    public virtual IEnumerator checkInternet()
    {
        
        inAppWaitingRawImage.SetActive(true);
        
        ((Animator)inAppWaitingRawImage.GetComponent(typeof(Animator))).Play("Loading Ring Rotation", -1, 0);
        
        //Start the first request
        WWW www = new WWW("http://www.support-host.example/support.php");
        
        float startTime = Time.time;
        // Polls every 0.1 s until the request finishes or 3 s of game time pass. For example, a
        // request started at Time.time 10.0 stops being waited on at 13.0. Time.time follows
        // timeScale.
        while (!www.isDone && Time.time < (startTime + 3))
        {
        yield return new WaitForSeconds(0.1f);
        }
        
        if (www.error != null) {
        //doing a second request because the first one failed
        
        www = new WWW("http://www.google.com");
        
        startTime = Time.time;
        while (!www.isDone && Time.time < (startTime + 3))
        {
        yield return new WaitForSeconds(0.1f);
        }
        }
        
        inAppWaitingRawImage.SetActive(false);
        
        // Reads the error of whichever request ran last: the first one, or the fallback if the
        // first one failed.
        if (www.error == null) {
        internetConnection = true;
        }
        else {
        internetConnection = false;
        }
    }
    
    
    /// <summary>
    /// Gives callers that need a void method a way to start the startInApp coroutine.
    /// </summary>
    public virtual  void storeInApp()
    {
        StartCoroutine(startInApp());
        
        }
        
    /// <summary>
    /// Clears every banner state (spinner, messages and buttons) and opens the banner. It then
    /// waits for checkInternet to finish before either starting purchasing setup or showing the
    /// no-internet text.
    /// </summary>
    public virtual IEnumerator startInApp()
    {
		
		bool activeVar = true;

        inAppWaitingRawImage.SetActive(false);
        inAppNoInternetText.SetActive(false);
        inAppUnlockAllButton.SetActive(false);
        inAppRestoreButton.SetActive(false);
        inAppErrorText.SetActive(false);
        inAppErrorInAppDisabledText.SetActive(false);

        showInAppBanner();

        // Yielding on the nested coroutine makes this one wait, so internetConnection has been set
        // by this check before it is read.
        yield return StartCoroutine(checkInternet());

        if (internetConnection == activeVar)
        {
            Debug.Log("Internet OK");
            this.InApp_Script.InitializePurchasing();
        }
        else
        {
			
			inAppNoInternetText.SetActive(true);
			
            Debug.Log("NO Internet");
        }

    }
    
    
    
    public virtual void showInAppBanner()
    {
        inAppCanvas.SetActive(true);
        
    }

    public virtual void closeInAppBanner()
    {
        
        inAppCanvas.SetActive(false);
        
    }



    /// <summary>
    /// Called on each menu interaction and advances bannerCounter by one every time.
    /// </summary>
    public virtual void showInAppBannerAuto()
    {
        
        int bannerFirstCount = 5;
        
        int bannerRepeatCount = 15;

        // At the fifth interaction the banner opens and the counter jumps to 15. The block starts
        // at 2, so the check below does not fire on that same call (15 / 2 == 7).
        if (bannerCounter == bannerFirstCount)
        {
            StartCoroutine(startInApp());
            bannerCounter = bannerRepeatCount;
        }

        //Show Store "Pop-Up" every 15 Menu Interactions after closed manually
        if (bannerCounter / bannerCounterBlock == bannerRepeatCount)
        {
            // Fires when integer division gives 15. With block 2, counter 30 gives 30/2 = 15, the
            // banner opens and block becomes 3. Counter 31 then gives 31/3 = 10, so there is no
            // repeat, and the next trigger is at 45 (45/3). That is once every 15 interactions.
            bannerCounterBlock = bannerCounterBlock + 1;
            StartCoroutine(startInApp());
        }

        bannerCounter = bannerCounter + 1;

    }

    /// <summary>
    /// Stores the chosen id and name, then takes one of three paths. A locked scene that is not
    /// already loaded opens the purchase banner. Any other new scene resets pins, groups and
    /// selection and starts loading. Choosing the already loaded scene only reopens the 3D menu.
    /// </summary>
    public virtual void load_scene(int scId, string sceneName)
    {
        sceneId = scId;
        scene = sceneName;
        

        // Uses the same free scene ids as the lock images in load_SystemsRows, so the two lists
        // must stay the same. Because of the lastScene check, choosing the already loaded scene
        // never opens the banner.
        if (lastScene != scene
        && sceneId != 1
        && sceneId != 3
        && sceneId != 7
        && sceneId != 8
        && sceneId != 13
        && product1PurchasedPref != inAppProduct1PlayerPrefValue)
        {

            StartCoroutine(startInApp());

        }
        
        else {
        
		if (lastScene != scene) {
	        //Set Pins Scaling OFF
            updatePinScaling = false;
            
            //Set Pins to Hide
            pinsVisible = false;
            ((Text)pinsButton.GetComponentInChildren(typeof(Text), true)).text = pinsButtonTextShow;
		   
		   
		    //Set the Miniature Models to Hide
            groupBonesPinsToggleEnabled = false;
            groupMusclesPinsToggleEnabled = false;
            groupNervesPinsToggleEnabled = false;
            groupVeinsPinsToggleEnabled = false;
            groupArteriesPinsToggleEnabled = false;
            
            bones_group = false;
            muscles_group = false;
            nerves_group = false;
            veins_group = false;
            arteries_group = false;
        
            // All group toggles, the model group and the selected model and pin are cleared before
            // the new scene loads, so nothing from the previous scene stays selected.
            modelGroupId = 0;
            
            //Reset Selected Model Id
            selectedModelId = 0;
            
            selectedPinId = 0;
            
            //Hide Group Models Miniature Canvas
            hideMenu3D();
            

		    //Set Interactivity OFF
	        interactivity3d = false;
            
            hideMenuSystems();
            
            //Activate Loading Canvas
            loadingCanvas.SetActive(true);
            
            ((Animator)loadingImage.GetComponent(typeof(Animator))).Play("Loading Ring Rotation", -1, 0);
            
            // StartCoroutine returns at the coroutine's first yield, so lastScene is updated below
            // before loading finishes. A second tap on the same scene during loading takes the
            // same-scene path.
            StartCoroutine(showScene(scene));
            
            lastScene = scene;
            
            }
            
            else if (lastScene == scene) {
            
            // Same scene as before: nothing is reloaded. The code only switches from the systems
            // menu back to the 3D menu and shows the centre object.
            hideMenuSystems();
            
            showMenu3D();
            
            //Show the Central Reference Point GameObject
            centerObj.SetActive(true);
            
            }
            
            }

    }

    /// <summary>
    /// Deselects everything, resets the counter to the top layer and turns back on every visible
    /// muscle model listed in musclesLayersArrayList, together with the collider of its hidden
    /// counterpart. It then calls unhideAll and swaps the mode. Switching to singleLayer also runs
    /// one musclesLayerLess step, so only the top layer stays shown.
    /// </summary>
    public virtual void musclesLayersModeSwitch()
    {
        
        ((Animator)musclesLayersModeButton.GetComponent(typeof(Animator))).Play("Pressed", -1, 0);
        
        deselectAll();
        
        // Starting from maxMusclesLayer lets the musclesLayerLess call below begin at the top
        // layer.
        currentMusclesLayer = maxMusclesLayer;
        
        
				int id;
                int layer;
                int i;
                string modelName;
                int modelId;
                
				// Each row is a model id in column 0 and its layer number in column 1.
				foreach(ArrayList row in musclesLayersArrayList) {
                
                id = System.Convert.ToInt32(row[0]);
					
				layer = System.Convert.ToInt32(row[1]);
				
					
					for (i = 0; i < musclesModelsVisibleArray.Length; i++) {
                    
                        modelName = musclesModelsVisibleArray[i].name;
                        
                        // The model id is whatever follows the first five characters of the object
                        // name. A five-character prefix followed by "42" gives 42. A name with a
                        // non-numeric suffix makes Int32.Parse throw.
                        modelId = Int32.Parse(modelName.Substring(5, modelName.Length - 5));
                        
                        if (modelId == id) {
                        
                            musclesModelsVisibleArray[i].SetActive(true);
                            
                            for (i = 0; i < musclesModelsHiddenArray.Length; i++) {
                            // The hidden counterpart is found by exact name, so id 42 matches only
                            // "Mus_MH42".
                            if (musclesModelsHiddenArray[i].name == "Mus_MH" + modelId) {
                                musclesModelsHiddenArray[i].GetComponent<Collider>().enabled = true;
                            }
                            }
                        
                        }
                        
                    
                    }
                }

        
        musclesLayerMoreButton.SetActive(false);
        
        musclesLayerLessButton.SetActive(true);
        
        Debug.Log("currentMusclesLayer:" + currentMusclesLayer);
        
        Debug.Log("lastMusclesLayer:" + lastMusclesLayer);
        
        unhideAll();
        
        // Only the exact strings "singleLayer" and "multiLayers" switch the mode. Any other value
        // leaves the mode and buttons as they are after the reset above.
        if (musclesLayersMode == "singleLayer") {
            
            musclesLayersMode = "multiLayers";
            
            ((Text)musclesLayersModeButtonText.GetComponent(typeof(Text))).text = musclesLayersModeMultiString;
            
            ((Image)musclesLayersModeButton.GetComponent(typeof(Image))).sprite = Resources.Load("UI/UI Textures/Layer_Multi", typeof(Sprite)) as Sprite;
            
            ((Selectable)unhideAllButton.GetComponent(typeof(Button))).interactable = false;
            
            ((Selectable)unhideAllButtonText.GetComponent(typeof(Button))).interactable = false;
        
        }
        else if (musclesLayersMode == "multiLayers") {
            
            musclesLayersMode = "singleLayer";
            
            ((Text)musclesLayersModeButtonText.GetComponent(typeof(Text))).text = musclesLayersModeSingleString;
            
            ((Image)musclesLayersModeButton.GetComponent(typeof(Image))).sprite = Resources.Load("UI/UI Textures/Layer_Single", typeof(Sprite)) as Sprite;
            
            // Shows just the top layer. musclesLayerLess turns the More button on, so it is turned
            // off again on the next line, since nothing is above the top layer.
            musclesLayerLess();
            
            musclesLayerMoreButton.SetActive(false);
            
            ((Selectable)unhideAllButton.GetComponent(typeof(Button))).interactable = true;
            
            ((Selectable)unhideAllButtonText.GetComponent(typeof(Button))).interactable = true;
        
        }

        // Both flags are cleared after the mode change, so the next Less or More step starts
        // without a pending extra step.
        singleLayerMore = false;

        singleLayerLess = false;

    }

    /// <summary>
    /// musclesLayerLevel counts how far the user has peeled: Less raises it by one and More lowers
    /// it by one.
    /// </summary>
    public virtual void musclesLayerLessButtonClicked()
    {
        
        musclesLayerLevel = musclesLayerLevel + 1;
        
        musclesLayerLess();

    }
    
    
    /// <summary>
    /// Steps one layer down. In singleLayer mode only models whose layer equals the counter are
    /// shown, and then the counter drops by one. In multiLayers mode the counter drops first, and
    /// every model above it is hidden. If a pass finds no matching model, the method calls itself
    /// to try the next lower layer. Reaching minMusclesLayer - 1 hides and dims the Less button.
    /// </summary>
    public virtual void musclesLayerLess()
    {
        
        
        ((Animator)musclesLayerLessButton.GetComponent(typeof(Animator))).Play("Pressed", -1, 0);
        
        deselectAll();

        if (((Selectable)unhideAllButton.GetComponent(typeof(Button))).interactable != true)
        {
            ((Selectable)unhideAllButton.GetComponent(typeof(Button))).interactable = true;
            ((Selectable)unhideAllButtonText.GetComponent(typeof(Button))).interactable = true;
        }


        // For example, with layers 5 down to 1 in singleLayer mode: passes show layer 5, then 4,
        // and so on. After layer 1 is shown the counter becomes 0, which equals min - 1, so the
        // Less button is hidden and the counter is set back to 1.
        if (musclesLayersMode == "singleLayer")
        {
            
            // If the previous step was a More step, the counter is lowered one extra before this
            // pass.
            if (singleLayerMore == true) {
                
                currentMusclesLayer = currentMusclesLayer - 1;
            
            }
            
            singleLayerMore = false;

            singleLayerLess = true;
            
            musclesLayerMoreButton.SetActive(true);

            muscleLayerFound = false;

			int id;
            int layer;
            int i;
            string modelName;
            int modelId;
                
				foreach(ArrayList row in musclesLayersArrayList) {
                
                id = System.Convert.ToInt32(row[0]);
					
				layer = System.Convert.ToInt32(row[1]);
				
                    for (i = 0; i < musclesModelsVisibleArray.Length; i++) {                    	
                    
                        modelName = musclesModelsVisibleArray[i].name;
                        
                        modelId = Int32.Parse(modelName.Substring(5, modelName.Length - 5));

                            if (modelId == id) {
                                // A layer that differs from the counter is switched off together
                                // with its hidden counterpart's collider. The matching layer is
                                // switched on with its collider enabled.
                                if (layer != currentMusclesLayer)
                                {

                                    if (musclesModelsVisibleArray[i].activeSelf)
                                    {
                                        
                                        musclesModelsVisibleArray[i].SetActive(false);

                                        for (i = 0; i < musclesModelsHiddenArray.Length; i++) {
                                            if (musclesModelsHiddenArray[i].name == "Mus_MH" + modelId) {
                                                musclesModelsHiddenArray[i].GetComponent<Collider>().enabled = false;
                                            }
                                        }

                                    }
                                    
                                }
                                else if (layer == currentMusclesLayer)
                                {
                                    musclesModelsVisibleArray[i].SetActive(true);

                                    for (i = 0; i < musclesModelsHiddenArray.Length; i++) {
                                        if (musclesModelsHiddenArray[i].name == "Mus_MH" + modelId) {
                                            musclesModelsHiddenArray[i].GetComponent<Collider>().enabled = true;
                                        }
                                    }
                                    
                                    muscleLayerFound = true;
                                    
                                }
                            }

                    }
                }
            
            // Lowered after the pass, so the next call targets the layer below the one now shown.
            currentMusclesLayer = currentMusclesLayer - 1;
            
            // No model had this layer number, so the call repeats one layer lower. That nested
            // call runs its own end check and sets lastMusclesLayer before this one continues.
            if (!muscleLayerFound)
            {
                musclesLayerLess();
            }

            if (currentMusclesLayer == minMusclesLayer - 1)
            {
                musclesLayerLessButton.SetActive(false);

                // Clamped back to minMusclesLayer so the counter names the layer now shown rather
                // than one below it.
                currentMusclesLayer = minMusclesLayer;
                
                singleLayerLess = false;
                
                // Frame Transparency Effect
                float tempTransparency = 0.9f;
                
                // Only the alpha of the Less button's image changes (to 0.9); the button is also
                // deactivated above.
                Color tempColor1 = ((Image)musclesLayerLessButton.GetComponent(typeof(Image))).color;
                
                tempColor1.a = tempTransparency;
                
                ((Image)musclesLayerLessButton.GetComponent(typeof(Image))).color = tempColor1;

            }

        }
        else if (musclesLayersMode == "multiLayers")
        {
            
            musclesLayerMoreButton.SetActive(true);

            // In multiLayers mode the counter is lowered before the pass. For example, a counter
            // of 5 becomes 4, and every model on layer 5 is hidden while lower layers stay
            // visible.
            currentMusclesLayer = currentMusclesLayer - 1;

            
            muscleLayerFound = false;

            
				int id;
                int layer;
                int i;
                string modelName;
                int modelId;
                
				foreach(ArrayList row in musclesLayersArrayList) {
                
                id = System.Convert.ToInt32(row[0]);
					
				layer = System.Convert.ToInt32(row[1]);
				
                    for (i = 0; i < musclesModelsVisibleArray.Length; i++) {
                    
                        modelName = musclesModelsVisibleArray[i].name;
                        
                        modelId = Int32.Parse(modelName.Substring(5, modelName.Length - 5));

                            // Make More MusLayers Invisible
                            if (modelId == id) {
                                if (layer > currentMusclesLayer)
                                {

                                    if (musclesModelsVisibleArray[i].activeSelf)
                                    {

                                        musclesModelsVisibleArray[i].SetActive(false);

                                        for (i = 0; i < musclesModelsHiddenArray.Length; i++) {
                                            if (musclesModelsHiddenArray[i].name == "Mus_MH" + modelId) {
                                                musclesModelsHiddenArray[i].GetComponent<Collider>().enabled = false;
                                            }
                                        }

                                        // Set only when a model is actually turned off. A layer
                                        // whose models were already hidden counts as not found and
                                        // triggers another step down.
                                        muscleLayerFound = true;

                                    }
                                }
                                }

                    }
                }

            if (!muscleLayerFound) {
                
                musclesLayerLess();
            
            }

            // Unlike singleLayer mode, the counter is not clamped here and stays at
            // minMusclesLayer - 1.
            if (currentMusclesLayer == minMusclesLayer - 1)
            {
                musclesLayerLessButton.SetActive(false);
                
                // Frame Transparency Effect
                float tempTransparency = 0.9f;
                
                Color tempColor1 = ((Image)musclesLayerLessButton.GetComponent(typeof(Image))).color;
                
                tempColor1.a = tempTransparency;
                
                ((Image)musclesLayerLessButton.GetComponent(typeof(Image))).color = tempColor1;

            }
        }
        
        // Records the counter as it stands after this step, including the clamp in singleLayer
        // mode.
        lastMusclesLayer = currentMusclesLayer;

    }
    
    
    
    /// <summary>
    /// The counterpart of musclesLayerLessButtonClicked: it lowers musclesLayerLevel by one and
    /// then runs the More step.
    /// </summary>
    public virtual void musclesLayerMoreButtonClicked()
    {
        
        		musclesLayerLevel = musclesLayerLevel - 1;
        		
                musclesLayerMore();

    }
    
    
    
    
    }
