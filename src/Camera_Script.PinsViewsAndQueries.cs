/*
 * Shows and hides pin markers for five model groups, hides single models at the user's request and
 * restores them, frames the camera, switches between six fixed views and passes data queries to
 * the db object. Each pin group is two parallel arrays: pin objects and disc objects whose
 * colliders are switched along with them. hideSelected records two names for each hidden item, and
 * unhideAll later uses those names to restore exactly those objects. centerView writes an
 * axis-aligned box into the shared bounding fields, then calls frameItemCamera. The box comes from
 * the selected model, a fixed box around a pin, or the union of all visible models. The parenting
 * helpers move the model hierarchy so that a chosen point lands at the world origin.
 */
using Boo.Lang;
using Boo.Lang.Runtime;
using Mono.Data.Sqlite;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityScript.Lang;
using Slider = UnityEngine.UI.Slider;

public partial class Camera_Script : MonoBehaviour {
	/// <summary>
	/// Only turns pins on and never hides any. The pin array and its disc array share the index i,
	/// so each disc array must be at least as long as its pin array. Outside solo mode a group
	/// appears only when its toggle is on.
	/// </summary>
	public virtual void ShowPins() {
		var i = 0;
		if (!itemSolo) {
			if (pinsBonesToggleIsOn == true) {
				i = 0;
				for (; i < pinsBonesArray.Length; i++) {
					pinsBonesArray[i].SetActive(true);
					(pinsBonesDiscArray[i].GetComponent(typeof(UnityEngine.Collider)) as UnityEngine.Collider).enabled = true;
				}
			}
			if (pinsMusclesToggleIsOn == true) {
				i = 0;
				for (; i < pinsMusclesArray.Length; i++) {
					pinsMusclesArray[i].SetActive(true);
					(pinsMusclesDiscArray[i].GetComponent(typeof(UnityEngine.Collider)) as UnityEngine.Collider).enabled = true;
				}
			}
			if (pinsNervesToggleIsOn == true) {
				i = 0;
				for (; i < pinsNervesArray.Length; i++) {
					pinsNervesArray[i].SetActive(true);
					(pinsNervesDiscArray[i].GetComponent(typeof(UnityEngine.Collider)) as UnityEngine.Collider).enabled = true;
				}
			}
			if (pinsVeinsToggleIsOn == true) {
				i = 0;
				for (; i < pinsVeinsArray.Length; i++) {
					pinsVeinsArray[i].SetActive(true);
					(pinsVeinsDiscArray[i].GetComponent(typeof(UnityEngine.Collider)) as UnityEngine.Collider).enabled = true;
				}
			}
			if (pinsArteriesToggleIsOn == true) {
				i = 0;
				for (; i < pinsArteriesArray.Length; i++) {
					pinsArteriesArray[i].SetActive(true);
					(pinsArteriesDiscArray[i].GetComponent(typeof(UnityEngine.Collider)) as UnityEngine.Collider).enabled = true;
				}
			}
		}
		else {
			// In solo mode a group is shown when its toggle is on or when it is the isolated
			// group. The code pairs id 1 with bones, 2 with muscles, 6 with nerves, 4 with veins
			// and 5 with arteries. For example, modelGroupIdIsolated 4 with every toggle off shows
			// only vein pins.
			if (modelGroupIdIsolated == 1 || pinsBonesToggleIsOn == true) {
				i = 0;
				for (; i < pinsBonesArray.Length; i++) {
					pinsBonesArray[i].SetActive(true);
					(pinsBonesDiscArray[i].GetComponent(typeof(UnityEngine.Collider)) as UnityEngine.Collider).enabled = true;
				}
			}
			if (modelGroupIdIsolated == 2 || pinsMusclesToggleIsOn == true) {
				i = 0;
				for (; i < pinsMusclesArray.Length; i++) {
					pinsMusclesArray[i].SetActive(true);
					(pinsMusclesDiscArray[i].GetComponent(typeof(UnityEngine.Collider)) as UnityEngine.Collider).enabled = true;
				}
			}
			if (modelGroupIdIsolated == 6 || pinsNervesToggleIsOn == true) {
				i = 0;
				for (; i < pinsNervesArray.Length; i++) {
					pinsNervesArray[i].SetActive(true);
					(pinsNervesDiscArray[i].GetComponent(typeof(UnityEngine.Collider)) as UnityEngine.Collider).enabled = true;
				}
			}
			if (modelGroupIdIsolated == 4 || pinsVeinsToggleIsOn == true) {
				i = 0;
				for (; i < pinsVeinsArray.Length; i++) {
					pinsVeinsArray[i].SetActive(true);
					(pinsVeinsDiscArray[i].GetComponent(typeof(UnityEngine.Collider)) as UnityEngine.Collider).enabled = true;
				}
			}
			if (modelGroupIdIsolated == 5 || pinsArteriesToggleIsOn == true) {
				i = 0;
				for (; i < pinsArteriesArray.Length; i++) {
					pinsArteriesArray[i].SetActive(true);
					(pinsArteriesDiscArray[i].GetComponent(typeof(UnityEngine.Collider)) as UnityEngine.Collider).enabled = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Hides every group whatever its toggle, disables the disc colliders so raycasts cannot pick
	/// them, and paints both pin and disc in the group's base colour, which removes any selection
	/// tint. It then clears pinSelected.
	/// </summary>
	public virtual void HidePins() {
		var i = 0;
		i = 0;
		for (; i < pinsBonesArray.Length; i++) {
			pinsBonesArray[i].SetActive(false);
			(pinsBonesDiscArray[i].GetComponent(typeof(UnityEngine.Collider)) as UnityEngine.Collider).enabled = false;
			(pinsBonesArray[i].GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material.color = pinsBonesColor;
			(pinsBonesDiscArray[i].GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material.color = pinsBonesColor;
		}
		i = 0;
		for (; i < pinsMusclesArray.Length; i++) {
			pinsMusclesArray[i].SetActive(false);
			(pinsMusclesDiscArray[i].GetComponent(typeof(UnityEngine.Collider)) as UnityEngine.Collider).enabled = false;
			(pinsMusclesArray[i].GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material.color = pinsMusclesColor;
			(pinsMusclesDiscArray[i].GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material.color = pinsMusclesColor;
		}
		i = 0;
		for (; i < pinsNervesArray.Length; i++) {
			pinsNervesArray[i].SetActive(false);
			(pinsNervesDiscArray[i].GetComponent(typeof(UnityEngine.Collider)) as UnityEngine.Collider).enabled = false;
			(pinsNervesArray[i].GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material.color = pinsNervesColor;
			(pinsNervesDiscArray[i].GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material.color = pinsNervesColor;
		}
		i = 0;
		for (; i < pinsVeinsArray.Length; i++) {
			pinsVeinsArray[i].SetActive(false);
			(pinsVeinsDiscArray[i].GetComponent(typeof(UnityEngine.Collider)) as UnityEngine.Collider).enabled = false;
			(pinsVeinsArray[i].GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material.color = pinsVeinsColor;
			(pinsVeinsDiscArray[i].GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material.color = pinsVeinsColor;
		}
		i = 0;
		for (; i < pinsArteriesArray.Length; i++) {
			pinsArteriesArray[i].SetActive(false);
			(pinsArteriesDiscArray[i].GetComponent(typeof(UnityEngine.Collider)) as UnityEngine.Collider).enabled = false;
			(pinsArteriesArray[i].GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material.color = pinsArteriesColor;
			(pinsArteriesDiscArray[i].GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material.color = pinsArteriesColor;
		}
		pinSelected = false;
	}

	/// <summary>
	/// Button handler: restarts the "Pressed" animation from normalized time 0, then toggles the
	/// pins.
	/// </summary>
	public virtual void showHidePinsClicked() {
		((pinsButton.GetComponent(typeof(Animator)) as Animator)).Play(
			"Pressed", 
			-1, 
			0.0f);
		showHidePins();
	}

	/// <summary>
	/// updatePinScaling follows visibility, so pin scaling is flagged only while pins are shown.
	/// The button label is switched to the opposite action.
	/// </summary>
	public virtual void showHidePins() {
		if (!pinsVisible) {
			updatePinScaling = true;
			pinsVisible = true;
			(pinsButton.GetComponentInChildren(typeof(UnityEngine.UI.Text), true) as UnityEngine.UI.Text).text = pinsButtonTextHide;
			ShowPins();
		}
		else {
			updatePinScaling = false;
			pinsVisible = false;
			(pinsButton.GetComponentInChildren(typeof(UnityEngine.UI.Text), true) as UnityEngine.UI.Text).text = pinsButtonTextShow;
			// pinSelected must be checked before HidePins runs, because HidePins sets it to false
			// and the details panel would then stay open.
			if (pinSelected == true) {
				hideDetailsPanel();
			}
			HidePins();
		}
	}

	/// <summary>
	/// Runs only when a model is selected and solo mode is off. It deactivates the model, disables
	/// the collider on its matching collider object and records both names so that unhideAll can
	/// restore them.
	/// </summary>
	public virtual void hideSelected() {
		if (itemSelected == true && !itemSolo) {
			((hideButton.GetComponent(typeof(Animator)) as Animator)).Play(
				"Pressed", 
				-1, 
				0.0f);
			ResetColor();
			// GameObject.Find returns only active objects, so once the model is deactivated it can
			// no longer be found by name. Its name is kept in hiddenByUserVisibleModelsArray for
			// that reason.
			GameObject.Find(selectedModelName).SetActive(false);
			// The collider object's name is the first six characters of colliderName followed by
			// the selected model's id string; op_Addition concatenates them. With id string "42",
			// the result is that six-character prefix plus "42". Substring throws if colliderName
			// is shorter than six characters.
			var colliderNameString = RuntimeServices.op_Addition(colliderName.Substring(0, 6), selectedModelIdString);
			(GameObject.Find(colliderNameString).GetComponent(typeof(UnityEngine.Collider)) as UnityEngine.Collider).enabled = false;
			noSelection = true;
			itemSelected = false;
			hideDetailsPanel();
			hiddenByUserVisibleModelsArray.Add(selectedModelName);
			hiddenByUserHiddenModelsArray.Add(colliderNameString);
			// Remove hidden objects from allVisibleModelsArray
			for(int i = 0; i < allVisibleModelsArray.length; i++){
				// allVisibleModelsArray holds collider objects (unhideAll rebuilds it from
				// allModelsHiddenArray), so entries are compared with the collider object found by
				// name, not with the model.
				if (RuntimeServices.EqualityOperator(allVisibleModelsArray[i], (GameObject.Find(colliderNameString))))
				{allVisibleModelsArray.RemoveAt(i);}
			}
			((unhideAllButton.GetComponent(typeof(UnityEngine.UI.Button)) as UnityEngine.UI.Button)).interactable = true;
			((unhideAllButtonText.GetComponent(typeof(UnityEngine.UI.Button)) as UnityEngine.UI.Button)).interactable = true;
			((hideButton.GetComponent(typeof(UnityEngine.UI.Button)) as UnityEngine.UI.Button)).interactable = false;
			((hideButtonText.GetComponent(typeof(UnityEngine.UI.Button)) as UnityEngine.UI.Button)).interactable = false;
		}
	}

	/// <summary>
	/// Button handler: restarts the "Pressed" animation from time 0, then runs unhideAll.
	/// </summary>
	public virtual void unhideAllClicked() {
		((unhideAllButton.GetComponent(typeof(Animator)) as Animator)).Play(
			"Pressed", 
			-1, 
			0.0f);
		unhideAll();
	}

	/// <summary>
	/// If solo mode is on, back() runs first. The method then restores user-hidden items by name,
	/// reopens every model if solo or layer modes still apply, and resets the buttons and the
	/// selection.
	/// </summary>
	public virtual void unhideAll() {
		if (itemSolo == true) {
			back();
		}
		var i = 0;
		var h = 0;
		//First: Hidden models
		if (hiddenByUserVisibleModelsArray.length > 0) {
			// Each visible model whose name appears in the hidden list is reactivated. The nested
			// loops cost models × hidden names per group. A duplicate name only sets the object
			// active again.
			i = 0;
			for (; i < bonesModelsVisibleArray.Length; i++) {
				h = 0;
				for (; h < hiddenByUserVisibleModelsArray.length; h++) {if (RuntimeServices.EqualityOperator(bonesModelsVisibleArray[i].name, hiddenByUserVisibleModelsArray[h])) {bonesModelsVisibleArray[i].SetActive(true);}}}
			i = 0;
			for (; i < musclesModelsVisibleArray.Length; i++) {
				h = 0;
				for (; h < hiddenByUserVisibleModelsArray.length; h++) {if (RuntimeServices.EqualityOperator(musclesModelsVisibleArray[i].name, hiddenByUserVisibleModelsArray[h])) {musclesModelsVisibleArray[i].SetActive(true);}}}
			i = 0;
			for (; i < nervesModelsVisibleArray.Length; i++) {
				h = 0;
				for (; h < hiddenByUserVisibleModelsArray.length; h++) {if (RuntimeServices.EqualityOperator(nervesModelsVisibleArray[i].name, hiddenByUserVisibleModelsArray[h])) {nervesModelsVisibleArray[i].SetActive(true);}}}
			i = 0;
			for (; i < veinsModelsVisibleArray.Length; i++) {
				h = 0;
				for (; h < hiddenByUserVisibleModelsArray.length; h++) {if (RuntimeServices.EqualityOperator(veinsModelsVisibleArray[i].name, hiddenByUserVisibleModelsArray[h])) {veinsModelsVisibleArray[i].SetActive(true);}}}
			i = 0;
			for (; i < arteriesModelsVisibleArray.Length; i++) {
				h = 0;
				for (; h < hiddenByUserVisibleModelsArray.length; h++) {if (RuntimeServices.EqualityOperator(arteriesModelsVisibleArray[i].name, hiddenByUserVisibleModelsArray[h])) {arteriesModelsVisibleArray[i].SetActive(true);}}}
			// The collider objects are matched against the collider names that hideSelected
			// recorded, and only their colliders are re-enabled.
			i = 0;
			for (; i < bonesModelsHiddenArray.Length; i++) {
				h = 0;
				for (; h < hiddenByUserHiddenModelsArray.length; h++) {if (RuntimeServices.EqualityOperator(bonesModelsHiddenArray[i].name, hiddenByUserHiddenModelsArray[h])) {(bonesModelsHiddenArray[i].GetComponent(typeof(UnityEngine.Collider)) as UnityEngine.Collider).enabled = true;}}}
			i = 0;
			for (; i < musclesModelsHiddenArray.Length; i++) {
				h = 0;
				for (; h < hiddenByUserHiddenModelsArray.length; h++) {if (RuntimeServices.EqualityOperator(musclesModelsHiddenArray[i].name, hiddenByUserHiddenModelsArray[h])) {(musclesModelsHiddenArray[i].GetComponent(typeof(UnityEngine.Collider)) as UnityEngine.Collider).enabled = true;}}}
			i = 0;
			for (; i < nervesModelsHiddenArray.Length; i++) {
				h = 0;
				for (; h < hiddenByUserHiddenModelsArray.length; h++) {if (RuntimeServices.EqualityOperator(nervesModelsHiddenArray[i].name, hiddenByUserHiddenModelsArray[h])) {(nervesModelsHiddenArray[i].GetComponent(typeof(UnityEngine.Collider)) as UnityEngine.Collider).enabled = true;}}}
			i = 0;
			for (; i < veinsModelsHiddenArray.Length; i++) {
				h = 0;
				for (; h < hiddenByUserHiddenModelsArray.length; h++) {if (RuntimeServices.EqualityOperator(veinsModelsHiddenArray[i].name, hiddenByUserHiddenModelsArray[h])) {(veinsModelsHiddenArray[i].GetComponent(typeof(UnityEngine.Collider)) as UnityEngine.Collider).enabled = true;}}}
			i = 0;
			for (; i < arteriesModelsHiddenArray.Length; i++) {
				h = 0;
				for (; h < hiddenByUserHiddenModelsArray.length; h++) {if (RuntimeServices.EqualityOperator(arteriesModelsHiddenArray[i].name, hiddenByUserHiddenModelsArray[h])) {(arteriesModelsHiddenArray[i].GetComponent(typeof(UnityEngine.Collider)) as UnityEngine.Collider).enabled = true;}}}
			// Both lists are emptied so that a later call does not act on them again. The visible
			// list is rebuilt as a full copy of allModelsHiddenArray rather than by re-adding
			// single entries.
			hiddenByUserVisibleModelsArray.Clear();
			hiddenByUserHiddenModelsArray.Clear();
			// Reset allVisibleModelsArray
			allVisibleModelsArray = new UnityScript.Lang.Array((IEnumerable)allModelsHiddenArray);
		}
		(filterButton.GetComponent(typeof(UnityEngine.UI.Button)) as UnityEngine.UI.Button).interactable = true;
		// Second: Itemsolo
		if (itemSolo == true || musclesLayerMoreButton.activeSelf == true || musclesLayersMode == "singleLayer") {
			// Reached when solo is still set, the muscle "more" button is active or
			// musclesLayersMode is "singleLayer". Every model in every group is activated and
			// every collider enabled, whatever the user had hidden, and then the solo flag is
			// cleared.
			i = 0;
			for (; i < bonesModelsVisibleArray.Length; i++) {bonesModelsVisibleArray[i].SetActive(true);}
			i = 0;
			for (; i < bonesModelsHiddenArray.Length; i++) {(bonesModelsHiddenArray[i].GetComponent(typeof(UnityEngine.Collider)) as UnityEngine.Collider).enabled = true;}
			i = 0;
			for (; i < musclesModelsVisibleArray.Length; i++) {musclesModelsVisibleArray[i].SetActive(true);}
			i = 0;
			for (; i < musclesModelsHiddenArray.Length; i++) {(musclesModelsHiddenArray[i].GetComponent(typeof(UnityEngine.Collider)) as UnityEngine.Collider).enabled = true;}
			i = 0;
			for (; i < nervesModelsVisibleArray.Length; i++) {nervesModelsVisibleArray[i].SetActive(true);}
			i = 0;
			for (; i < nervesModelsHiddenArray.Length; i++) {(nervesModelsHiddenArray[i].GetComponent(typeof(UnityEngine.Collider)) as UnityEngine.Collider).enabled = true;}
			i = 0;
			for (; i < veinsModelsVisibleArray.Length; i++) {veinsModelsVisibleArray[i].SetActive(true);}
			i = 0;
			for (; i < veinsModelsHiddenArray.Length; i++) {(veinsModelsHiddenArray[i].GetComponent(typeof(UnityEngine.Collider)) as UnityEngine.Collider).enabled = true;}
			i = 0;
			for (; i < arteriesModelsVisibleArray.Length; i++) {arteriesModelsVisibleArray[i].SetActive(true);}
			i = 0;
			for (; i < arteriesModelsHiddenArray.Length; i++) {(arteriesModelsHiddenArray[i].GetComponent(typeof(UnityEngine.Collider)) as UnityEngine.Collider).enabled = true;}
			itemSolo = false;
			// For muscles the layer is set back to the maximum, so only the "less" layer button
			// and the mode button stay available.
			if (muscles_group == true) {
				currentMusclesLayer = maxMusclesLayer;
				musclesLayersModeButton.SetActive(true);
				musclesLayerMoreButton.SetActive(false);
				musclesLayerLessButton.SetActive(true);
			}
			// Pins are shown again after itemSolo is cleared, so ShowPins uses the non-solo rule
			// that follows the toggles only.
			if (pinsVisible == true) {
				ShowPins();
			}
		}
		// The pins button is enabled only if at least one group toggle is on. Otherwise its state
		// is left as it was.
		if (pinsBonesToggleIsOn == true || pinsMusclesToggleIsOn == true || pinsNervesToggleIsOn == true || pinsVeinsToggleIsOn == true || pinsArteriesToggleIsOn == true) {
			((pinsButton.GetComponent(typeof(UnityEngine.UI.Button)) as UnityEngine.UI.Button)).interactable = true;
			((pinsButtonText.GetComponent(typeof(UnityEngine.UI.Button)) as UnityEngine.UI.Button)).interactable = true;
		}
		// Nothing hidden remains, so the unhide buttons are disabled. The hide button is
		// interactable only while a model is selected.
		backButton.SetActive(false);
		hideButton.SetActive(true);
		((unhideAllButton.GetComponent(typeof(UnityEngine.UI.Button)) as UnityEngine.UI.Button)).interactable = false;
		((unhideAllButtonText.GetComponent(typeof(UnityEngine.UI.Button)) as UnityEngine.UI.Button)).interactable = false;
		if (itemSelected == true) {
			((hideButton.GetComponent(typeof(UnityEngine.UI.Button)) as UnityEngine.UI.Button)).interactable = true;
			((hideButtonText.GetComponent(typeof(UnityEngine.UI.Button)) as UnityEngine.UI.Button)).interactable = true;
		}
		else {
			((hideButton.GetComponent(typeof(UnityEngine.UI.Button)) as UnityEngine.UI.Button)).interactable = false;
			((hideButtonText.GetComponent(typeof(UnityEngine.UI.Button)) as UnityEngine.UI.Button)).interactable = false;
		}
		// bonesExtraPins is optional and is reactivated only when it is assigned.
		if (bonesExtraPins != null){bonesExtraPins.SetActive(true);}
		// Clears the selection and details panel, then sets the muscle layer level back to 0.
		deselectAll();
		musclesLayerLevel = 0;
	}

	/// <summary>
	/// Sets the bounding fields from one of three sources and calls frameItemCamera. The selected
	/// model takes precedence over a selected pin, which takes precedence over all visible models.
	/// </summary>
	public virtual void centerView() {
		enableAllPovButtons();
		((centerViewButton.GetComponent(typeof(Animator)) as Animator)).Play(
			"Pressed", 
			-1, 
			0.0f);
		var h = 0;
		// Uses the renderer bounds of the collider from the last stored raycast hit. The model is
		// not recentred, so the camera frames it where it stands.
		if (itemSelected == true) {
			maxBoundingBoxX = hit.collider.GetComponent<UnityEngine.Renderer>().bounds.max.x;
			minBoundingBoxX = hit.collider.GetComponent<UnityEngine.Renderer>().bounds.min.x;
			maxBoundingBoxY = hit.collider.GetComponent<UnityEngine.Renderer>().bounds.max.y;
			minBoundingBoxY = hit.collider.GetComponent<UnityEngine.Renderer>().bounds.min.y;
			maxBoundingBoxZ = hit.collider.GetComponent<UnityEngine.Renderer>().bounds.max.z;
			minBoundingBoxZ = hit.collider.GetComponent<UnityEngine.Renderer>().bounds.min.z;
			frameItemCamera();
			allFramed = false;
		}
		else if (pinSelected == true) {
			// A pin uses a fixed cube from -0.7 to 0.7 (1.4 per side). centerSelectedObj then
			// moves the pin to the world origin, so a box centred there frames it.
			maxBoundingBoxX = 0.7f;
			minBoundingBoxX = -0.7f;
			maxBoundingBoxY = 0.7f;
			minBoundingBoxY = -0.7f;
			maxBoundingBoxZ = 0.7f;
			minBoundingBoxZ = -0.7f;
			centerSelectedObj();
			frameItemCamera();
			allFramed = false;
		}
		else {
			h = 0;
			GameObject[] allVisObjectsArray = null;
			// Assumes at least one visible object, because element 0 seeds every bound. Each loop
			// keeps the extreme value: with max.x values 0.3, 0.8 and 0.5 the result is 0.8.
			allVisObjectsArray = (allVisibleModelsArray.ToBuiltin(typeof(GameObject)) as GameObject[]);
			maxBoundingBoxX = allVisObjectsArray[0].GetComponent<UnityEngine.Renderer>().bounds.max.x;
			h = 1;
			// !(a <= max) is true when a is greater, so the maximum is replaced only by a strictly
			// larger value. The min loops mirror this with >=.
			for (; h < allVisObjectsArray.Length; h++) {if (!(allVisObjectsArray[h].GetComponent<UnityEngine.Renderer>().bounds.max.x <= maxBoundingBoxX)) {maxBoundingBoxX = allVisObjectsArray[h].GetComponent<UnityEngine.Renderer>().bounds.max.x;}}
			minBoundingBoxX = allVisObjectsArray[0].GetComponent<UnityEngine.Renderer>().bounds.min.x;
			h = 1;
			for (; h < allVisObjectsArray.Length; h++) {if (!(allVisObjectsArray[h].GetComponent<UnityEngine.Renderer>().bounds.min.x >= minBoundingBoxX)) {minBoundingBoxX = allVisObjectsArray[h].GetComponent<UnityEngine.Renderer>().bounds.min.x;}}
			maxBoundingBoxY = allVisObjectsArray[0].GetComponent<UnityEngine.Renderer>().bounds.max.y;
			h = 1;
			for (; h < allVisObjectsArray.Length; h++) {if (!(allVisObjectsArray[h].GetComponent<UnityEngine.Renderer>().bounds.max.y <= maxBoundingBoxY)) {maxBoundingBoxY = allVisObjectsArray[h].GetComponent<UnityEngine.Renderer>().bounds.max.y;}}
			minBoundingBoxY = allVisObjectsArray[0].GetComponent<UnityEngine.Renderer>().bounds.min.y;
			h = 1;
			for (; h < allVisObjectsArray.Length; h++) {if (!(allVisObjectsArray[h].GetComponent<UnityEngine.Renderer>().bounds.min.y >= minBoundingBoxY)) {minBoundingBoxY = allVisObjectsArray[h].GetComponent<UnityEngine.Renderer>().bounds.min.y;}}
			maxBoundingBoxZ = allVisObjectsArray[0].GetComponent<UnityEngine.Renderer>().bounds.max.z;
			h = 1;
			for (; h < allVisObjectsArray.Length; h++) {if (!(allVisObjectsArray[h].GetComponent<UnityEngine.Renderer>().bounds.max.z <= maxBoundingBoxZ)) {maxBoundingBoxZ = allVisObjectsArray[h].GetComponent<UnityEngine.Renderer>().bounds.max.z;}}
			minBoundingBoxZ = allVisObjectsArray[0].GetComponent<UnityEngine.Renderer>().bounds.min.z;
			h = 1;
			for (; h < allVisObjectsArray.Length; h++) {if (!(allVisObjectsArray[h].GetComponent<UnityEngine.Renderer>().bounds.min.z >= minBoundingBoxZ)) {minBoundingBoxZ = allVisObjectsArray[h].GetComponent<UnityEngine.Renderer>().bounds.min.z;}}
			frameItemCamera();
			// allFramed is set to true only when the whole visible set is framed. The other two
			// branches set it to false.
			allFramed = true;
		}
	}

	/// <summary>
	/// Clears all six view flags so that the caller can set exactly one. It also resets the
	/// animation timer and starts the view animation.
	/// </summary>
	public virtual void resetOrthoViews() {
		orthoViewTime = 0;
		antView = false;
		posView = false;
		latView = false;
		medView = false;
		supView = false;
		infView = false;
		orthoViewAni = true;
	}

	/// <summary>
	/// Each show*View method resets the views, sets its own flag and enables all view buttons. The
	/// chosen button is styled last: disabled, white background, dark grey text. The anterior
	/// method colours povAntButtonText directly, while the others find a Text among the button's
	/// children.
	/// </summary>
	public virtual void showAntView() {
		resetOrthoViews();
		antView = true;
		enableAllPovOrthoButtons();
		((povAntButton.GetComponent(typeof(UnityEngine.UI.Button)) as UnityEngine.UI.Button)).interactable = false;
		((povAntButton.GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image)).color = new Color(1, 1, 1);
		((povAntButtonText.GetComponent(typeof(UnityEngine.UI.Text)) as UnityEngine.UI.Text)).color = new Color(0.25f, 0.25f, 0.25f);
	}

	public virtual void showPosView() {
		resetOrthoViews();
		posView = true;
		enableAllPovOrthoButtons();
		((povPosButton.GetComponent(typeof(UnityEngine.UI.Button)) as UnityEngine.UI.Button)).interactable = false;
		((povPosButton.GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image)).color = new Color(1, 1, 1);
		((povPosButton.GetComponentInChildren(typeof(UnityEngine.UI.Text), true) as UnityEngine.UI.Text)).color = new Color(0.25f, 0.25f, 0.25f);
	}

	public virtual void showLatView() {
		resetOrthoViews();
		latView = true;
		enableAllPovOrthoButtons();
		((povLatButton.GetComponent(typeof(UnityEngine.UI.Button)) as UnityEngine.UI.Button)).interactable = false;
		((povLatButton.GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image)).color = new Color(1, 1, 1);
		((povLatButton.GetComponentInChildren(typeof(UnityEngine.UI.Text), true) as UnityEngine.UI.Text)).color = new Color(0.25f, 0.25f, 0.25f);
	}

	public virtual void showMedView() {
		resetOrthoViews();
		medView = true;
		enableAllPovOrthoButtons();
		((povMedButton.GetComponent(typeof(UnityEngine.UI.Button)) as UnityEngine.UI.Button)).interactable = false;
		((povMedButton.GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image)).color = new Color(1, 1, 1);
		((povMedButton.GetComponentInChildren(typeof(UnityEngine.UI.Text), true) as UnityEngine.UI.Text)).color = new Color(0.25f, 0.25f, 0.25f);
	}

	public virtual void showSupView() {
		resetOrthoViews();
		supView = true;
		enableAllPovOrthoButtons();
		((povSupButton.GetComponent(typeof(UnityEngine.UI.Button)) as UnityEngine.UI.Button)).interactable = false;
		((povSupButton.GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image)).color = new Color(1, 1, 1);
		((povSupButton.GetComponentInChildren(typeof(UnityEngine.UI.Text), true) as UnityEngine.UI.Text)).color = new Color(0.25f, 0.25f, 0.25f);
	}

	public virtual void showInfView() {
		resetOrthoViews();
		infView = true;
		enableAllPovOrthoButtons();
		((povInfButton.GetComponent(typeof(UnityEngine.UI.Button)) as UnityEngine.UI.Button)).interactable = false;
		((povInfButton.GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image)).color = new Color(1, 1, 1);
		((povInfButton.GetComponentInChildren(typeof(UnityEngine.UI.Text), true) as UnityEngine.UI.Text)).color = new Color(0.25f, 0.25f, 0.25f);
	}

	/// <summary>
	/// These wrappers pass the request to db together with the current selection fields. The fields
	/// (groupId, regionId, sceneId, selected model or pin) must be set before a wrapper is called.
	/// </summary>
	public virtual ArrayList groupsReadDB() {
		return db.groupsReadDB();
	}

	public virtual ArrayList scenesReadDB() {
		// Scenes are filtered by both the current groupId and the current regionId.
		return db.scenesReadDB(groupId, regionId);
	}

	public virtual ArrayList scenePinsEnabledReadDB() {
		return db.scenePinsEnabledReadDB(sceneId);
	}

	public virtual ArrayList povReadDB() {
		return db.povReadDB(sceneId);
	}

	public virtual ArrayList detailsReadDB() {
		// Uses the table name and id of the selected model, so it is meaningful only after a model
		// has been selected.
		return db.detailsReadDB(selectedModelTableName, selectedModelId);
	}

	public virtual ArrayList detailsMuscleReadDB() {
		return db.detailsMuscleReadDB(selectedModelTableName, selectedModelId);
	}

	public virtual ArrayList detailsPinReadDB() {
		return db.detailsPinReadDB(selectedPinTableName, selectedPinId);
	}

	public virtual ArrayList musclesLayersReadDB() {
		return db.musclesLayersReadDB();
	}

	public virtual ArrayList galleryReadDB(string type) {
		// The type string is passed on as given, together with the selected model id and its group
		// id.
		return db.galleryReadDB(selectedModelId, modelGroupId, type);
	}

	public virtual ArrayList galleryPinReadDB() {
		// Pin gallery lookups use the selected pin's id and group name rather than a table name.
		return db.galleryPinReadDB(selectedPinId, selectedPinGroupName);
	}

	public virtual ArrayList selectedModelGroupIdReadDB() {
		return db.selectedModelGroupIdReadDB(selectedModelTableName, selectedModelId);
	}

	public virtual ArrayList storeReadDB() {
		return db.storeReadDB();
	}

	/// <summary>
	/// Removes the selection tint and marks that nothing is selected. The panel and hide buttons
	/// are changed only while they are active in the hierarchy.
	/// </summary>
	public virtual void deselectAll() {
		ResetColor();
		noSelection = true;
		if (detailsPanel.activeInHierarchy == true) {
			hideDetailsPanel();
		}
		if (hideButton.activeInHierarchy == true) {
			((hideButton.GetComponent(typeof(UnityEngine.UI.Button)) as UnityEngine.UI.Button)).interactable = false;
			((hideButtonText.GetComponent(typeof(UnityEngine.UI.Button)) as UnityEngine.UI.Button)).interactable = false;
		}
	}

	/// <summary>
	/// ParentObj is looked up by name on each call, and GameObject.Find sees only active objects.
	/// Setting transform.parent keeps world positions, so parenting moves nothing until the parent
	/// itself moves.
	/// </summary>
	public virtual void parentAllToCenterObj() {
		GameObject.Find("ParentObj").transform.parent = centerObj.transform;
	}

	public virtual void unparentAllFromCenterObj() {
		GameObject.Find("ParentObj").transform.parent = null;
	}

	public virtual void parentCameraToCenterObj() {
		Camera.main.transform.parent = GameObject.Find("ParentObj").transform;
	}

	public virtual void unparentCameraFromCenterObj() {
		Camera.main.transform.parent = null;
	}

	public virtual void moveCenterObjToParentObj() {
		centerObj.transform.position = GameObject.Find("ParentObj").transform.position;
	}

	public virtual void resetPosCenterObj() {
		centerObj.transform.position = new Vector3(0, 0, 0);
	}

	/// <summary>
	/// Moves the selected object to the origin. centerObj is placed at the hit object's position,
	/// and the model root and camera are attached under it. centerObj is then moved to (0,0,0),
	/// which carries both along. For example, a hit at (2,0,1) shifts the model and camera by
	/// (-2,0,-1). Afterwards the camera is detached, while ParentObj stays a child of centerObj.
	/// </summary>
	public virtual void centerSelectedObj() {
		unparentAllFromCenterObj();
		centerObj.transform.position = hit.collider.transform.position;
		parentAllToCenterObj();
		parentCameraToCenterObj();
		resetPosCenterObj();
		unparentCameraFromCenterObj();
	}

	/// <summary>
	/// Follows the same sequence but centres on ParentObj's own position, so the model root lands
	/// at the origin and the camera keeps its offset to it.
	/// </summary>
	public virtual void centerParentObj() {
		unparentAllFromCenterObj();
		moveCenterObjToParentObj();
		parentAllToCenterObj();
		parentCameraToCenterObj();
		resetPosCenterObj();
		unparentCameraFromCenterObj();
	}
}
