/*
 * Loads a body region as an additive scene and sets the whole viewer up around it. It first hides
 * pins, destroys the previous region root and resets the center object. It then waits for the load
 * and moves the new root under ParentObj. Next it gathers tagged models and pins, recolors them,
 * picks materials by device memory and texture limits, and sets group flags, toggles and button
 * states from what it found and from two database reads. It ends by resetting selection and view,
 * closing the loading UI, and rebuilding the filter group toggles once the old ones are gone.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

public partial class Camera_Script : MonoBehaviour
{
	/// <summary>
	/// The region argument serves both as the scene name to load and as the name of the root
	/// GameObject searched for after loading, so the two must match.
	/// </summary>
	IEnumerator loadRegionAfterPause(string region){
		if (pinsVisible == true)
			HidePins ();
		
		updatePinScaling = false;
					
		ArrayList arrayList;	
		levelLoaded = null;				

		regionsIndex = true;		
		// Removing the previous region root before loading keeps its tagged models out of the tag
		// searches made after the load.
		if (Region)
			Destroy (Region);
		Resources.UnloadUnusedAssets();
		
		newRegion = true;
		
		centerObj.transform.rotation = Quaternion.Euler(0,0,0);
		centerObj.transform.position = new Vector3 (0f, 0f, 0f);

		loading = true;
		
		// newRegion was set true just above, so this block always runs; the flag is reset on
		// entry.
		if (newRegion == true) {		
			newRegion = false;
			// The scene is added on top of those already loaded, and yielding on the operation
			// suspends the coroutine until loading completes.
			levelLoaded = Application.LoadLevelAdditiveAsync (region);
			yield return levelLoaded;
						
			if (levelLoaded.isDone) {
				musclesLayerLevel = 0;
				pinsVisibleLast = false;
				showMenu3D ();
				centerObj.SetActive (true);
				interface3dArray = GameObject.FindGameObjectsWithTag ("Interface 3D");
				int i;
				
				detailsPanel.SetActive (false);
				expandDetailsButton.SetActive (false);
				
				// The new root is given ParentObj's position and rotation before being parented to
				// it, so the region appears where ParentObj sits.
				Region = GameObject.Find (region);
				Region.transform.position = GameObject.Find ("ParentObj").transform.position;
				Region.transform.rotation = GameObject.Find ("ParentObj").transform.rotation;
				Region.transform.parent = GameObject.Find ("ParentObj").transform;
				
				// Each system has a hidden tag and a visible tag: the visible arrays decide which
				// group roots join groupsHierarchyArrayList and which models are recolored, while
				// the hidden arrays decide which group flags and toggles are switched on further
				// down.
				bonesModelsHiddenArray = GameObject.FindGameObjectsWithTag ("models_bones_hidden");
				bonesModelsVisibleArray = GameObject.FindGameObjectsWithTag ("models_bones_visible");
				musclesModelsHiddenArray = GameObject.FindGameObjectsWithTag ("models_muscles_hidden");
				musclesModelsVisibleArray = GameObject.FindGameObjectsWithTag ("models_muscles_visible");
				nervesModelsHiddenArray = GameObject.FindGameObjectsWithTag ("models_nerves_hidden");
				nervesModelsVisibleArray = GameObject.FindGameObjectsWithTag ("models_nerves_visible");
				veinsModelsHiddenArray = GameObject.FindGameObjectsWithTag ("models_veins_hidden");
				veinsModelsVisibleArray = GameObject.FindGameObjectsWithTag ("models_veins_visible");
				arteriesModelsHiddenArray = GameObject.FindGameObjectsWithTag ("models_arteries_hidden");
				arteriesModelsVisibleArray = GameObject.FindGameObjectsWithTag ("models_arteries_visible");
				
				groupsHierarchyArrayList.Clear ();
				if (bonesModelsVisibleArray.Length > 0)
				groupsHierarchyArrayList.Add (GameObject.Find ("Bones").gameObject);
				if (musclesModelsVisibleArray.Length > 0)
				groupsHierarchyArrayList.Add (GameObject.Find ("Muscles").gameObject);
				if (nervesModelsVisibleArray.Length > 0)
				groupsHierarchyArrayList.Add (GameObject.Find ("Nerves").gameObject);
				if (veinsModelsVisibleArray.Length > 0)
				groupsHierarchyArrayList.Add (GameObject.Find ("Veins").gameObject);
				if (arteriesModelsVisibleArray.Length > 0)
				groupsHierarchyArrayList.Add (GameObject.Find ("Arteries").gameObject);
				
				for (i=0; i<bonesModelsVisibleArray.Length; i++) {
					// On devices with more memory than deviceMemoryLimit, the material is replaced
					// by one named like the current material plus " 1"; for example "Femur
					// (Instance)" loses its last 11 characters to become "Femur" and
					// "3D/FBX/Materials/Femur 1" is loaded.
					bonesModelsVisibleArray[i].GetComponent<Renderer>().materials[0].color = unselectedBonesColor;
					if (SystemInfo.systemMemorySize > deviceMemoryLimit) {
						string name = bonesModelsVisibleArray[i].GetComponent<Renderer>().material.name;
						// Contains finds the suffix anywhere, but only the last 11 characters are
						// removed, so this relies on " (Instance)" ending the name.
						if (name.Contains(" (Instance)"))
							name = name.Substring(0, name.Length - 11);
						string materialToLoad = name + " 1";
						Material newMaterial = Resources.Load("3D/FBX/Materials/" + materialToLoad) as Material;
						if (newMaterial)
							bonesModelsVisibleArray[i].GetComponent<Renderer>().material = newMaterial;
						else
							Debug.Log("Material of model " + bonesModelsVisibleArray[i] + "not found!");
					}
				}
				
				// Skull materials by tier: under 1500 MB, or under 4096 max texture size with
				// memory below deviceMemoryLimit, gives the base materials; under 4096 with memory
				// above the limit gives the " 1" variants; other devices keep whatever the scene
				// assigned.
				if (SystemInfo.systemMemorySize < 1500 || (SystemInfo.maxTextureSize < 4096 && SystemInfo.systemMemorySize < deviceMemoryLimit)) { // old iPads // iPad Mini2
					if (GameObject.Find("Ske_M1"))
						GameObject.Find("Ske_M1").GetComponent<Renderer>().material = (Resources.Load("3D/FBX/Materials/Ske_C_m_Skull") as Material);
					if (GameObject.Find("Ske_M901"))
						GameObject.Find("Ske_M901").GetComponent<Renderer>().material = (Resources.Load("3D/FBX/Materials/Ske_C_m_SkullSection") as Material);
				} else if(SystemInfo.maxTextureSize < 4096 && SystemInfo.systemMemorySize > deviceMemoryLimit) { 
					if (GameObject.Find("Ske_M1"))
						GameObject.Find("Ske_M1").GetComponent<Renderer>().material = (Resources.Load("3D/FBX/Materials/Ske_C_m_Skull 1") as Material);
					if (GameObject.Find("Ske_M901"))
						GameObject.Find("Ske_M901").GetComponent<Renderer>().material = (Resources.Load("3D/FBX/Materials/Ske_C_m_SkullSection 1") as Material);
				}
				Debug.Log("SystemInfo.maxTextureSize: " + SystemInfo.maxTextureSize);
				
				// Muscles get the same recolor and memory-based material swap as bones.
				for (i=0; i<musclesModelsVisibleArray.Length; i++) {
					musclesModelsVisibleArray[i].GetComponent<Renderer>().materials[0].color = unselectedMusclesColor;
					if (SystemInfo.systemMemorySize > deviceMemoryLimit) {
						string name = musclesModelsVisibleArray[i].GetComponent<Renderer>().material.name;
						if (name.Contains(" (Instance)"))
							name = name.Substring(0, name.Length - 11);
						string materialToLoad = name + " 1";
						Material newMaterial = Resources.Load("3D/FBX/Materials/" + materialToLoad) as Material;
						if (newMaterial)
							musclesModelsVisibleArray[i].GetComponent<Renderer>().material = newMaterial;
						else
							Debug.Log("Material of model " + musclesModelsVisibleArray[i] + "not found!");
					}
				}
				// Nerves, veins and arteries are only recolored, with no material swap.
				for (i=0; i<nervesModelsVisibleArray.Length; i++)
					nervesModelsVisibleArray[i].GetComponent<Renderer>().materials[0].color = unselectedNervesColor;
				for (i=0; i<veinsModelsVisibleArray.Length; i++)
					veinsModelsVisibleArray[i].GetComponent<Renderer>().materials[0].color = unselectedVeinsColor;
				for (i=0; i<arteriesModelsVisibleArray.Length; i++)
					arteriesModelsVisibleArray[i].GetComponent<Renderer>().materials[0].color = unselectedArteriesColor;
				
				// Muscle layer buttons start hidden and are shown again only when the region has
				// hidden-tagged muscles.
				musclesLayersModeButton.SetActive (false);
				musclesLayerMoreButton.SetActive (false);
				musclesLayerLessButton.SetActive (false);
				
				hideButton.GetComponent<Button> ().interactable = false;
				hideButtonText.GetComponent<Button> ().interactable = false;
				unhideAllButton.GetComponent<Button> ().interactable = false;
				unhideAllButtonText.GetComponent<Button> ().interactable = false;
				
				// The Last copy of each toggle is set equal to the current value, so both start
				// out matching.
				if (bonesModelsHiddenArray.Length > 0) {
					bonesToggleIsOn = true;
					bonesToggleIsOnLast = bonesToggleIsOn;
					bones_group = true;				
				}
				
				if (musclesModelsHiddenArray.Length > 0) {
					musclesToggleIsOn = true;
					musclesToggleIsOnLast = musclesToggleIsOn;
					muscles_group = true;
					musclesLayersModeButton.SetActive (true); // deactivating the filter made it disappear
					musclesLayerLessButton.SetActive (true);
					// This empty list is replaced at once by the database result.
					musclesLayersArrayList = new ArrayList();
					// Each row is read as [muscle id, layer]; only rows whose id matches a
					// muscle on screen widen the min/max range.
					musclesLayersArrayList = musclesLayersReadDB ();
					// Max starts at 0 and min at 10, so if no row matches a model, the current
					// layer ends at 0 and the minimum stays 10; with rows (12,2), (12,4) and
					// (30,1) and only model 12 on screen, min is 2, max 4 and the current layer 4.
					maxMusclesLayer = 0;
					minMusclesLayer = 10;
					foreach (ArrayList layerArrayList in musclesLayersArrayList) {
						int muscleId = Convert.ToInt32 (layerArrayList[0]);
						int layer = Convert.ToInt32 (layerArrayList[1]);
						for (i=0; i<musclesModelsVisibleArray.Length; i++) {
							String modelName = musclesModelsVisibleArray[i].name;
							// The id is everything after the first five characters, so a name like
							// "ABCDE42" gives 42; int.Parse throws if that remainder is not a
							// number.
							int modelId = int.Parse(modelName.Substring(5, modelName.Length-5));
							if (modelId == muscleId) {
								if (layer > maxMusclesLayer)
									maxMusclesLayer = layer;
								if (layer < minMusclesLayer)
									minMusclesLayer = layer;
							}
						}
					}
					// Display starts at the highest layer, so only the "less" button is offered.
					currentMusclesLayer = maxMusclesLayer;
					musclesLayerMoreButton.SetActive (false);
					singleLayerMore = false;
					singleLayerLess = false;
				}
				
				if (nervesModelsHiddenArray.Length > 0) {
					nervesToggleIsOn = true;
					nervesToggleIsOnLast = nervesToggleIsOn;
					nerves_group = true;
				}
				if (veinsModelsHiddenArray.Length > 0) {
					veinsToggleIsOn = true;
					veinsToggleIsOnLast = veinsToggleIsOn;
					veins_group = true;
				}
				if (arteriesModelsHiddenArray.Length > 0) {
					arteriesToggleIsOn = true;
					arteriesToggleIsOnLast = arteriesToggleIsOn;
					arteries_group = true;
				}
				
				// Hidden models of all five systems are joined in bones, muscles, nerves, veins,
				// arteries order; allVisibleModelsArray is then built from this hidden set.
				allModelsHiddenArray = bonesModelsHiddenArray.Concat(musclesModelsHiddenArray).ToArray();
				allModelsHiddenArray = allModelsHiddenArray.Concat(nervesModelsHiddenArray).ToArray();
				allModelsHiddenArray = allModelsHiddenArray.Concat(veinsModelsHiddenArray).ToArray();
				allModelsHiddenArray = allModelsHiddenArray.Concat(arteriesModelsHiddenArray).ToArray();
				
				allVisibleModelsArray = new UnityScript.Lang.Array(allModelsHiddenArray);
				
				pinsBonesEnabled = false;
				pinsBonesToggleIsOn = false;
				pinsBonesToggleIsOnLast = pinsBonesToggleIsOn;
				// Only the first element of the returned list is read, as the flag enabling bones
				// pins.
				arrayList = scenePinsEnabledReadDB();
				pinsBonesEnabled = Convert.ToBoolean (arrayList [0]);
				
				
				pinsBonesArray = GameObject.FindGameObjectsWithTag ("pins_bones");
				pinsMusclesArray = GameObject.FindGameObjectsWithTag ("pins_muscles");
				pinsNervesArray = GameObject.FindGameObjectsWithTag ("pins_nerves");
				pinsVeinsArray = GameObject.FindGameObjectsWithTag ("pins_veins");
				pinsArteriesArray = GameObject.FindGameObjectsWithTag ("pins_arteries");
				pinsBonesDiscArray = GameObject.FindGameObjectsWithTag ("pins_bones_disc");
				pinsMusclesDiscArray = GameObject.FindGameObjectsWithTag ("pins_muscles_disc");
				pinsNervesDiscArray = GameObject.FindGameObjectsWithTag ("pins_nerves_disc");
				pinsVeinsDiscArray = GameObject.FindGameObjectsWithTag ("pins_veins_disc");
				pinsArteriesDiscArray = GameObject.FindGameObjectsWithTag ("pins_arteries_disc");
				// Each disc array is indexed with its pin array's counter, so every disc array
				// needs at least as many entries as the pin array of the same system.
				for (i=0; i<pinsBonesArray.Length; i++) { 
					pinsBonesArray[i].GetComponent<Renderer>().material.color = pinsBonesColor;
					pinsBonesDiscArray[i].GetComponent<Renderer>().material.color = pinsBonesColor;
				}
				for (i=0; i<pinsMusclesArray.Length; i++) { 
					pinsMusclesArray[i].GetComponent<Renderer>().material.color = pinsMusclesColor;
					pinsMusclesDiscArray[i].GetComponent<Renderer>().material.color = pinsMusclesColor;
				}
				for (i=0; i<pinsNervesArray.Length; i++) { 
					pinsNervesArray[i].GetComponent<Renderer>().material.color = pinsNervesColor;
					pinsNervesDiscArray[i].GetComponent<Renderer>().material.color = pinsNervesColor;
				}
				for (i=0; i<pinsVeinsArray.Length; i++) { 
					pinsVeinsArray[i].GetComponent<Renderer>().material.color = pinsVeinsColor;
					pinsVeinsDiscArray[i].GetComponent<Renderer>().material.color = pinsVeinsColor;
				}
				for (i=0; i<pinsArteriesArray.Length; i++) { 
					pinsArteriesArray[i].GetComponent<Renderer>().material.color = pinsArteriesColor;
					pinsArteriesDiscArray[i].GetComponent<Renderer>().material.color = pinsArteriesColor;
				}
				
				// Pins and discs are combined in the same system order as the hidden models.
				pinsArray = pinsBonesArray.Concat(pinsMusclesArray).ToArray();
				pinsArray = pinsArray.Concat(pinsNervesArray).ToArray();
				pinsArray = pinsArray.Concat(pinsVeinsArray).ToArray();
				pinsArray = pinsArray.Concat(pinsArteriesArray).ToArray();
				
				pinsDiscArray = pinsBonesDiscArray.Concat(pinsMusclesDiscArray).ToArray();
				pinsDiscArray = pinsDiscArray.Concat(pinsNervesDiscArray).ToArray();
				pinsDiscArray = pinsDiscArray.Concat(pinsVeinsDiscArray).ToArray();
				pinsDiscArray = pinsDiscArray.Concat(pinsArteriesDiscArray).ToArray();
				
				print ("pinsMusclesArray.length: " + pinsMusclesArray.Length);
				print ("pinsMusclesDiscArray.length: " + pinsMusclesDiscArray.Length);
				
				// The pins button is disabled here when no pins exist, but the check further down
				// sets its state again.
				if (pinsBonesArray.Length == 0 && pinsMusclesArray.Length == 0 && pinsNervesArray.Length == 0 && pinsVeinsArray.Length == 0 && pinsArteriesArray.Length == 0) { 
					pinsButton.GetComponent<Button>().interactable = false;
					pinsButtonText.GetComponent<Button>().interactable = false;
				}
				// Bones pins need both pins in the scene and the database flag; the other systems
				// need only pins.
				if (pinsBonesArray.Length > 0 && pinsBonesEnabled == true) {
					groupBonesPinsToggleEnabled = true;
					pinsBonesToggleIsOn = true;
					pinsBonesToggleIsOnLast = pinsBonesToggleIsOn;
				} else
					groupBonesPinsToggleEnabled = false;
				
				if (pinsMusclesArray.Length > 0) {
					groupMusclesPinsToggleEnabled = true;
					pinsMusclesToggleIsOn = true;
					pinsMusclesToggleIsOnLast = pinsMusclesToggleIsOn;
				} else
					groupMusclesPinsToggleEnabled = false;
				if (pinsNervesArray.Length > 0) {
					groupNervesPinsToggleEnabled = true;
					pinsNervesToggleIsOn = true;
					pinsNervesToggleIsOnLast = pinsNervesToggleIsOn;
				} else
					groupNervesPinsToggleEnabled = false;
				if (pinsVeinsArray.Length > 0) {
					groupVeinsPinsToggleEnabled = true;
					pinsVeinsToggleIsOn = true;
					pinsVeinsToggleIsOnLast = pinsVeinsToggleIsOn;
				} else
					groupVeinsPinsToggleEnabled = false;
				if (pinsArteriesArray.Length > 0) {
					groupArteriesPinsToggleEnabled = true;
					pinsArteriesToggleIsOn = true;
					pinsArteriesToggleIsOnLast = pinsArteriesToggleIsOn;
				} else
					groupArteriesPinsToggleEnabled = false;
				
				if (GameObject.Find ("Extra_Pins"))
					bonesExtraPins = GameObject.Find ("Extra_Pins");
				else
					bonesExtraPins = null;
				
				// Pins are hidden and selection, ortho views and centering reset after all arrays
				// are filled, since these steps come after the arrays they would use.
				HidePins ();
				noSelection = true;
				deselectAll ();
				resetOrthoViews ();
				antView = true; 
				centerView ();
				regionsIndex = false;
				
				// If any muscle, nerve, vein or artery group flag is set, the button stays enabled
				// only when those systems have pins or bones pins are enabled; otherwise it is
				// enabled, even after being disabled above.
				if (muscles_group == true || nerves_group == true || veins_group == true || arteries_group == true)
					if (pinsMusclesArray.Length == 0 && pinsNervesArray.Length == 0 && pinsVeinsArray.Length == 0 && pinsArteriesArray.Length == 0 && pinsBonesEnabled == false) {
						pinsButton.GetComponent<Button>().interactable = false;
						pinsButtonText.GetComponent<Button>().interactable = false;
					} else {
						pinsButton.GetComponent<Button>().interactable = true;
						pinsButtonText.GetComponent<Button>().interactable = true;
					}
				else { 
					pinsButton.GetComponent<Button>().interactable = true;
					pinsButtonText.GetComponent<Button>().interactable = true;
				}
				
				// On small touch screens every Text under the right panel is disabled to free
				// space.
				if (isTouchDevice == true && deviceSize < 5.2f) { // remove text to gain space // iPad Mini2: 5.2
					Component[] texts = null;
					texts = rightBackgroundPanel.GetComponentsInChildren(typeof(Text));
					foreach (Text text in texts)
						text.GetComponent<Text>().enabled = false;
				}
				
				hideMenuSystems ();
				
				loadingSceneText.GetComponent<Text>().text = String.Empty;
				loading = false;
				
				loadingCanvas.SetActive (false);
				
				buttonCloseMenuSystems.SetActive (true);
				interactivity3d = true;
				// While help has never been pressed, the pulse animation restarts from its
				// beginning.
				if (helpButtonPressed == 0)
					helpButton.GetComponent<Animator>().Play("Pulse", -1, 0f);
				
				// Destroy takes effect at the end of the frame, so the loop below polls every 0.1
				// s until the panel is empty, and the new toggles are built without old ones still
				// present.
				for (i=0; i < filterGroupsPanel.transform.childCount; i++)
						Destroy(filterGroupsPanel.transform.GetChild(i).gameObject);
				while (filterGroupsPanel.transform.childCount > 0)
					yield return new WaitForSeconds (0.1f);
				
				load_filterGroupsToggles ();
				backButton.SetActive (false);
			}			
		}
	}			
		
}
