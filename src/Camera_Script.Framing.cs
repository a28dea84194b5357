/*
 * Frames a chosen anatomy item or pin by fitting the camera to a bounding box, and undoes that
 * framing when the back button is pressed. FrameItem records the selected item's renderer bounds
 * and calls frameItemCamera, which turns the box and the camera's field of view from calculateFOV
 * into a camera position. In the same call it hides the other models and disables their colliders,
 * forces the pin toggles on for the item's group, and stores the group and pin toggle states in
 * the *Last fields. back reads those *Last fields and pinsVisibleLast, so it only restores a
 * meaningful state after an item branch of FrameItem has run. back also reactivates models,
 * skipping names listed in hiddenByUserVisibleModelsArray, and clears itemSolo so another item can
 * be framed.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;
using UnityEngine.UI;

public partial class Camera_Script : MonoBehaviour
{
    /// <summary>
    /// Has two paths. If an item is selected and nothing is already framed solo, it frames the item
    /// and isolates it, then returns. Otherwise, if a pin is selected, it only frames a fixed box
    /// and does not isolate anything or save toggle snapshots. With neither flag set, only
    /// enableAllPovButtons runs.
    /// </summary>
    public virtual void FrameItem()
    {

        enableAllPovButtons();

        // Stores the camera position before any framing. frameItemCamera overwrites cameraStartPos
        // again at its end.
        cameraStartPos = UnityEngine.Camera.main.transform.position;

        // The !itemSolo check blocks framing a second item on top of one that is already isolated.
        // The filter button disabled next is made interactable again at the end of back.
        if (itemSelected == true && !itemSolo)
        {
            ((UnityEngine.UI.Button)filterButton.GetComponent(typeof(UnityEngine.UI.Button))).interactable = false;

            // Save previous model group id so framed item can be returned to its model group on back button press

            modelGroupIdIsolated = modelGroupId;

            // Frame item

            maxBoundingBoxX = hit.collider.GetComponent<Renderer>().bounds.max.x;

            // Every bound is read from the Renderer on the collider held in hit, which is the
            // world-space axis-aligned box of that renderer. hit must therefore still point at the
            // selected item, and that collider must carry a Renderer.
            minBoundingBoxX = hit.collider.GetComponent<Renderer>().bounds.min.x;

            maxBoundingBoxY = hit.collider.GetComponent<Renderer>().bounds.max.y;

            minBoundingBoxY = hit.collider.GetComponent<Renderer>().bounds.min.y;

            maxBoundingBoxZ = hit.collider.GetComponent<Renderer>().bounds.max.z;

            minBoundingBoxZ = hit.collider.GetComponent<Renderer>().bounds.min.z;

            // Frames the item selected

            frameItemCamera();

            // Indicate an item is currently framed

            itemSolo = true;
            // itemSolo set above is the flag that back clears. allFramed is cleared because the
            // view now fits one item rather than the whole scene.
            allFramed = false;
            // Double-clicked item

            selectedWithDoubleClick = true;

            /////////////////////////
            // Hide common buttons //
            /////////////////////////

            // Body Options

            musclesLayersModeButton.SetActive(false);
            // The muscle layer buttons are hidden while an item is isolated. back shows them again
            // only when muscles_group is true.
            musclesLayerMoreButton.SetActive(false);
            musclesLayerLessButton.SetActive(false);

            // Unhide

            ((UnityEngine.UI.Button)unhideAllButton.GetComponent(typeof(UnityEngine.UI.Button))).interactable = true;

            ((UnityEngine.UI.Button)unhideAllButtonText.GetComponent(typeof(UnityEngine.UI.Button))).interactable = true;

            // Show and hide model design buttons

            hideButton.SetActive(false);

            // The back button replaces the hide button while framed, and back swaps the two again.
            backButton.SetActive(true);

            // One index is reused by every loop below, so each loop must reset it to 0 before it
            // starts.
            int i;

            // Hide all visible models in the same group an non-selected;

            if (modelGroupId == 1)
            {
                i = 0;

                // Bones are hidden only when the framed item belongs to group 1. The muscle,
                // nerve, vein and artery loops below run whatever modelGroupId is, so every
                // visible model in those four groups whose name differs from selectedModelName is
                // deactivated. Matching is by name, so any model sharing the selected name stays
                // active.
                while (i < bonesModelsVisibleArray.Length)
                {
                    string modelVisibleName = bonesModelsVisibleArray[i].name;

                    if (modelVisibleName != selectedModelName)
                    {
                        bonesModelsVisibleArray[i].SetActive(false);
                    }

                    i++;
                }
            }

            i = 0;

            // Same pattern as the bones loop, but without a group check.
            while (i < musclesModelsVisibleArray.Length)
            {
                string modelVisibleName = musclesModelsVisibleArray[i].name;

                if (modelVisibleName != selectedModelName)
                {
                    musclesModelsVisibleArray[i].SetActive(false);
                }

                i++;
            }

            i = 0;

            while (i < nervesModelsVisibleArray.Length)
            {
                string modelVisibleName =  nervesModelsVisibleArray[i].name; 

                if (modelVisibleName != selectedModelName)
                {
                    nervesModelsVisibleArray[i].SetActive(false);
                }

                i++;
            }

            i = 0;

            while (i < veinsModelsVisibleArray.Length)
            {
                string modelVisibleName = veinsModelsVisibleArray[i].name; 

                if (modelVisibleName != selectedModelName)
                {
                    veinsModelsVisibleArray[i].SetActive(false);
                }

                i++;
            }

            i = 0;

            while (i < arteriesModelsVisibleArray.Length)
            {
                string modelVisibleName = arteriesModelsVisibleArray[i].name; 

                if (modelVisibleName != selectedModelName)
                {
                    arteriesModelsVisibleArray[i].SetActive(false);
                }

                i++;
            }

            // Disable colliders of all non-selected hidden models that are in the same model group, except for colliders of original hidden items

            if (modelGroupId == 1)
            {
                // Hidden-model colliders get the same treatment: bones only for group 1, the other
                // four groups always.
                i = 0;

                while (i < bonesModelsHiddenArray.Length)
                {
                    string modelHiddenName = bonesModelsHiddenArray[i].name;

                    // The one collider left enabled is named from the first five characters of
                    // colliderName, then "H", then the selected id. For example, a colliderName
                    // beginning "Mus_M" with selectedModelIdString "12" keeps "Mus_MH12".
                    // Substring(0, 5) throws if colliderName is shorter than five characters.
                    string modelColliderName = colliderName.Substring(0, 5) + "H" + selectedModelIdString;

                    if (modelHiddenName != modelColliderName)
                    {
                        // Every entry in the hidden arrays must carry a Collider, or this line
                        // throws.
                        bonesModelsHiddenArray[i].GetComponent<Collider>().enabled = false;
                    }

                    i++;
                }
            }

            i = 0;

            while (i < musclesModelsHiddenArray.Length)
            {
                string modelHiddenName = musclesModelsHiddenArray[i].name;

                string modelColliderName = colliderName.Substring(0, 5) + "H" + selectedModelIdString;

                if (modelHiddenName != modelColliderName)
                {
                    musclesModelsHiddenArray[i].GetComponent<Collider>().enabled = false;
                }

                i++;
            }

            i = 0;

            while (i < nervesModelsHiddenArray.Length)
            {
                string modelHiddenName = nervesModelsHiddenArray[i].name;

                string modelColliderName = colliderName.Substring(0, 5) + "H" + selectedModelIdString;

                if (modelHiddenName != modelColliderName)
                {
                    nervesModelsHiddenArray[i].GetComponent<Collider>().enabled = false;
                }

                i++;
            }

            i = 0;

            while (i < veinsModelsHiddenArray.Length)
            {
                string modelHiddenName = veinsModelsHiddenArray[i].name;

                string modelColliderName = colliderName.Substring(0, 5) + "H" + selectedModelIdString;

                if (modelHiddenName != modelColliderName)
                {
                    veinsModelsHiddenArray[i].GetComponent<Collider>().enabled = false;
                }

                i++;
            }

            i = 0;

            while (i < arteriesModelsHiddenArray.Length)
            {
                string modelHiddenName = arteriesModelsHiddenArray[i].name;

                string modelColliderName = colliderName.Substring(0, 5) + "H" + selectedModelIdString;

                if (modelHiddenName != modelColliderName)
                {
                    arteriesModelsHiddenArray[i].GetComponent<Collider>().enabled = false;
                }

                i++;
            }

            // The pins button is disabled first and is made interactable again only if at least
            // one pin in a group processed below is active in the hierarchy.
            HidePins();

            ((UnityEngine.UI.Button)pinsButton.GetComponent(typeof(UnityEngine.UI.Button))).interactable = false;

            ((UnityEngine.UI.Button)pinsButtonText.GetComponent(typeof(UnityEngine.UI.Button))).interactable = false;

            // Enable tool buttons and colliders of displayed pins

            if (modelGroupId == 1 || pinsBonesToggleIsOn == true)
            {
                // Group ids as used in this method are 1 bones, 2 muscles, 6 nerves, 4 veins and 5
                // arteries. Pins of the framed item's group are switched on even if that group's
                // pin toggle was off. Setting a UI Toggle's isOn to a new value raises its
                // onValueChanged event, so whatever is wired to that toggle runs at this point.
                if (!pinsBonesToggleIsOn) ((UnityEngine.UI.Toggle)groupBonesPinsToggle.GetComponent(typeof(UnityEngine.UI.Toggle))).isOn = true;

                i = 0;

                // pinsBonesDiscArray is indexed with the same i, so it must be at least as long as
                // pinsBonesArray. activeInHierarchy stays false while a parent object is inactive,
                // which is why SetActive(true) alone does not enable the pins button.
                while (i < pinsBonesArray.Length)
                {
                    pinsBonesArray[i].SetActive(true);

                    pinsBonesDiscArray[i].GetComponent<Collider>().enabled = true;

                    if (pinsBonesArray[i].activeInHierarchy)
                    {
                        ((UnityEngine.UI.Button)pinsButton.GetComponent(typeof(UnityEngine.UI.Button))).interactable = true;

                        ((UnityEngine.UI.Button)pinsButtonText.GetComponent(typeof(UnityEngine.UI.Button))).interactable = true;
                    }

                    i++;
                }
            }

            // Muscles pins use the same pattern: forced for group 2, or kept when their toggle is
            // already on.
            if (modelGroupId == 2 || pinsMusclesToggleIsOn == true)
            {
                if (!pinsMusclesToggleIsOn) ((UnityEngine.UI.Toggle)groupMusclesPinsToggle.GetComponent(typeof(UnityEngine.UI.Toggle))).isOn = true;

                i = 0;

                while (i < pinsMusclesArray.Length)
                {
                    pinsMusclesArray[i].SetActive(true);

                    pinsMusclesDiscArray[i].GetComponent<Collider>().enabled = true;

                    if (pinsMusclesArray[i].activeInHierarchy)
                    {
                        ((UnityEngine.UI.Button)pinsButton.GetComponent(typeof(UnityEngine.UI.Button))).interactable = true;

                        ((UnityEngine.UI.Button)pinsButtonText.GetComponent(typeof(UnityEngine.UI.Button))).interactable = true;
                    }

                    i++;
                }
            }

            // Nerves pins use the same pattern for group 6.
            if (modelGroupId == 6 || pinsNervesToggleIsOn == true)
            {
                if (!pinsNervesToggleIsOn) ((UnityEngine.UI.Toggle)groupNervesPinsToggle.GetComponent(typeof(UnityEngine.UI.Toggle))).isOn = true;

                i = 0;

                while (i < pinsNervesArray.Length)
                {
                    pinsNervesArray[i].SetActive(true);

                    pinsNervesDiscArray[i].GetComponent<Collider>().enabled = true;

                    if (pinsNervesArray[i].activeInHierarchy)
                    {
                        ((UnityEngine.UI.Button)pinsButton.GetComponent(typeof(UnityEngine.UI.Button))).interactable = true;

                        ((UnityEngine.UI.Button)pinsButtonText.GetComponent(typeof(UnityEngine.UI.Button))).interactable = true;
                    }

                    i++;
                }
            }

            // Veins pins use the same pattern for group 4.
            if (modelGroupId == 4 || pinsVeinsToggleIsOn == true)
            {
                if (!pinsVeinsToggleIsOn) ((UnityEngine.UI.Toggle)groupVeinsPinsToggle.GetComponent(typeof(UnityEngine.UI.Toggle))).isOn = true;

                i = 0;

                while (i < pinsVeinsArray.Length)
                {
                    pinsVeinsArray[i].SetActive(true);

                    pinsVeinsDiscArray[i].GetComponent<Collider>().enabled = true;

                    if (pinsVeinsArray[i].activeInHierarchy)
                    {
                        ((UnityEngine.UI.Button)pinsButton.GetComponent(typeof(UnityEngine.UI.Button))).interactable = true;

                        ((UnityEngine.UI.Button)pinsButtonText.GetComponent(typeof(UnityEngine.UI.Button))).interactable = true;
                    }

                    i++;
                }
            }

            // Arteries pins use the same pattern for group 5.
            if (modelGroupId == 5 || pinsArteriesToggleIsOn == true)
            {
                if (!pinsArteriesToggleIsOn) ((UnityEngine.UI.Toggle)groupArteriesPinsToggle.GetComponent(typeof(UnityEngine.UI.Toggle))).isOn = true;

                i = 0;

                while (i < pinsArteriesArray.Length)
                {
                    pinsArteriesArray[i].SetActive(true);

                    pinsArteriesDiscArray[i].GetComponent<Collider>().enabled = true;

                    if (pinsArteriesArray[i].activeInHierarchy)
                    {
                        ((UnityEngine.UI.Button)pinsButton.GetComponent(typeof(UnityEngine.UI.Button))).interactable = true;

                        ((UnityEngine.UI.Button)pinsButtonText.GetComponent(typeof(UnityEngine.UI.Button))).interactable = true;
                    }

                    i++;
                }
            }

            // pinsVisible is saved before showHidePins may change it. back calls showHidePins
            // again whenever pinsVisible no longer equals this snapshot.
            pinsVisibleLast = pinsVisible;

            // If pins were not visible, showHidePins is called so that the pins enabled above can
            // be seen while the item is framed.
            if (!pinsVisible)
            {
                showHidePins();
            }

            if (modelGroupId == 1)
            {
                // bonesExtraPins may be unassigned, hence the null check before hiding it for a
                // framed bone.
                if (bonesExtraPins != null)
                {
                    bonesExtraPins.SetActive(false);
                }
            }

            // Save the state of 'muscles_group' so it can be resumed when a user unframes an item

            bonesToggleIsOnLast = bonesToggleIsOn;
            // These snapshots, together with the bones and pins ones around them, are what back
            // writes back into the toggles. They are taken only on this item path, so a pin
            // framing leaves the previous values in place.
            musclesToggleIsOnLast = musclesToggleIsOn;
            nervesToggleIsOnLast = nervesToggleIsOn;
            veinsToggleIsOnLast = veinsToggleIsOn;
            arteriesToggleIsOnLast = arteriesToggleIsOn;

            pinsBonesToggleIsOnLast = pinsBonesToggleIsOn;
            pinsMusclesToggleIsOnLast = pinsMusclesToggleIsOn;
            pinsNervesToggleIsOnLast = pinsNervesToggleIsOn;
            pinsVeinsToggleIsOnLast = pinsVeinsToggleIsOn;
            pinsArteriesToggleIsOnLast = pinsArteriesToggleIsOn;

            // Return function if an item is selected, not if a pin is selected

            return;
        }

        // Frame the pin with double clicks

        if (pinSelected == true)
        {
            // A pin is framed with a fixed 1.4-unit cube centred on the origin, so the computed
            // frame centre is (0, 0). Each extent becomes 0.7 plus boundingBoxMargin, and half the
            // depth is 0.7.
            minBoundingBoxX = -0.7f;

            maxBoundingBoxX = 0.7f;

            minBoundingBoxY = -0.7f;

            maxBoundingBoxY = 0.7f;

            // Bounding box needed to compute camera position in x and y directions as well as out of the screen (z)

            minBoundingBoxZ = -0.7f;

            maxBoundingBoxZ = 0.7f;

            // Frame item and move camera

            frameItemCamera();

            // itemSolo is not set and no toggle state is saved here, so back after a pin framing
            // restores whatever snapshots the last item framing left.
            allFramed = false;

            // Double-clicked item

            selectedWithDoubleClick = true;
        }
    }

    /// <summary>
    /// Reverses an item framing. It plays the back button's Pressed animation from the start,
    /// reactivates models and colliders, calls deselectAll, restores toggle and pin states from the
    /// *Last snapshots, rebuilds the muscle layer view and clears itemSolo.
    /// </summary>
    public virtual void back()
    {
        ((Animator)backButton.GetComponent(typeof(Animator))).Play("Pressed", -1, 0f);

        // Enable colliders

        if (hiddenByUserVisibleModelsArray.length > 0)
        {
            // hiddenByUser is reset to false after each model, so a match for one model never
            // carries over to the next.
            bool hiddenByUser = false;

            int i = default(int);

            int j = default(int);

            string modelName = null;

            int modelId = default(int);

            // When the user has hidden models, only groups whose toggle is currently on are
            // restored, and only the collider matching each reactivated visible model is
            // re-enabled. The unhide-all buttons are left as they are.
            if (bonesToggleIsOn == true)
            {
                i = 0;

                while (i < bonesModelsVisibleArray.Length)
                {
                    j = 0;

                    // hiddenByUserVisibleModelsArray is a UnityScript Array with a lowercase
                    // length and untyped elements. Its entries are compared to model names with
                    // the Boo runtime's dynamic equality operator.
                    while (j < hiddenByUserVisibleModelsArray.length)
                    {
                        if (RuntimeServices.EqualityOperator(bonesModelsVisibleArray[i].name, hiddenByUserVisibleModelsArray[j])) hiddenByUser = true;

                        j++;
                    }

                    if (!hiddenByUser)
                    {
                        bonesModelsVisibleArray[i].SetActive(true);

                        modelName = bonesModelsVisibleArray[i].name;

                        // The id is everything after the first five characters of the name. A name
                        // whose tail is "7" gives id 7 and the lookup "Ske_MH7". int.Parse throws
                        // if the tail is not an integer, and GameObject.Find returns only active
                        // objects, so an inactive or missing partner leaves null and throws on
                        // GetComponent.
                        modelId = int.Parse(modelName.Substring(5, modelName.Length - 5));

                        GameObject.Find("Ske_MH" + modelId).GetComponent<Collider>().enabled = true;
                    }

                    hiddenByUser = false;

                    i++;
                }
            }

            // The muscles group repeats the bones logic, with partner names prefixed "Mus_MH".
            if (musclesToggleIsOn == true)
            {
                i = 0;

                while (i < musclesModelsVisibleArray.Length)
                {
                    j = 0;

                    while (j < hiddenByUserVisibleModelsArray.length)
                    {
                        if (RuntimeServices.EqualityOperator(musclesModelsVisibleArray[i].name, hiddenByUserVisibleModelsArray[j])) hiddenByUser = true;

                        j++;
                    }

                    if (!hiddenByUser)
                    {
                        musclesModelsVisibleArray[i].SetActive(true);

                        modelName = musclesModelsVisibleArray[i].name;

                        modelId = int.Parse(modelName.Substring(5, modelName.Length - 5));

                        GameObject.Find("Mus_MH" + modelId).GetComponent<Collider>().enabled = true;
                    }

                    hiddenByUser = false;

                    i++;
                }
            }

            // The nerves group repeats the same logic, with the prefix "Ner_MH".
            if (nervesToggleIsOn == true)
            {
                i = 0;

                while (i < nervesModelsVisibleArray.Length)
                {
                    j = 0;

                    while (j < hiddenByUserVisibleModelsArray.length)
                    {
                        if (RuntimeServices.EqualityOperator(nervesModelsVisibleArray[i].name, hiddenByUserVisibleModelsArray[j])) hiddenByUser = true;

                        j++;
                    }

                    if (!hiddenByUser)
                    {
                        nervesModelsVisibleArray[i].SetActive(true);

                        modelName = nervesModelsVisibleArray[i].name;

                        modelId = int.Parse(modelName.Substring(5, modelName.Length - 5));

                        GameObject.Find("Ner_MH" + modelId).GetComponent<Collider>().enabled = true;
                    }

                    hiddenByUser = false;

                    i++;
                }
            }

            // The veins group repeats the same logic, with the prefix "Vei_MH".
            if (veinsToggleIsOn == true)
            {
                i = 0;

                while (i < veinsModelsVisibleArray.Length)
                {
                    j = 0;

                    while (j < hiddenByUserVisibleModelsArray.length)
                    {
                        if (RuntimeServices.EqualityOperator(veinsModelsVisibleArray[i].name, hiddenByUserVisibleModelsArray[j])) hiddenByUser = true;

                        j++;
                    }

                    if (!hiddenByUser)
                    {
                        veinsModelsVisibleArray[i].SetActive(true);

                        modelName = veinsModelsVisibleArray[i].name;

                        modelId = int.Parse(modelName.Substring(5, modelName.Length - 5));

                        GameObject.Find("Vei_MH" + modelId).GetComponent<Collider>().enabled = true;
                    }

                    hiddenByUser = false;

                    i++;
                }
            }

            // The arteries group repeats the same logic, with the prefix "Art_MH".
            if (arteriesToggleIsOn == true)
            {
                i = 0;

                while (i < arteriesModelsVisibleArray.Length)
                {
                    j = 0;

                    while (j < hiddenByUserVisibleModelsArray.length)
                    {
                        if (RuntimeServices.EqualityOperator(arteriesModelsVisibleArray[i].name, hiddenByUserVisibleModelsArray[j])) hiddenByUser = true;

                        j++;
                    }

                    if (!hiddenByUser)
                    {
                        arteriesModelsVisibleArray[i].SetActive(true);

                        modelName = arteriesModelsVisibleArray[i].name;

                        modelId = int.Parse(modelName.Substring(5, modelName.Length - 5));

                        GameObject.Find("Art_MH" + modelId).GetComponent<Collider>().enabled = true;
                    }

                    hiddenByUser = false;

                    i++;
                }
            }
        }
        else
        {
            // With no user-hidden models, every visible model in all five groups is reactivated
            // and every hidden-model collider is re-enabled, whatever the toggles say. The
            // unhide-all buttons are then disabled.
            int i = default(int);

            i = 0;

            while (i < bonesModelsVisibleArray.Length)
            {
                bonesModelsVisibleArray[i].SetActive(true);

                i++;
            }

            i = 0;

            while (i < bonesModelsHiddenArray.Length)
            {
                bonesModelsHiddenArray[i].GetComponent<Collider>().enabled = true;

                i++;
            }

            i = 0;

            while (i < musclesModelsVisibleArray.Length)
            {
                musclesModelsVisibleArray[i].SetActive(true);

                i++;
            }

            i = 0;

            while (i < musclesModelsHiddenArray.Length)
            {
                musclesModelsHiddenArray[i].GetComponent<Collider>().enabled = true;

                i++;
            }

            i = 0;

            while (i < nervesModelsVisibleArray.Length)
            {
                nervesModelsVisibleArray[i].SetActive(true);

                i++;
            }

            i = 0;

            while (i < nervesModelsHiddenArray.Length)
            {
                nervesModelsHiddenArray[i].GetComponent<Collider>().enabled = true;

                i++;
            }

            i = 0;

            while (i < veinsModelsVisibleArray.Length)
            {
                veinsModelsVisibleArray[i].SetActive(true);

                i++;
            }

            i = 0;

            while (i < veinsModelsHiddenArray.Length)
            {
                veinsModelsHiddenArray[i].GetComponent<Collider>().enabled = true;

                i++;
            }

            i = 0;

            while (i < arteriesModelsVisibleArray.Length)
            {
                arteriesModelsVisibleArray[i].SetActive(true);

                i++;
            }

            i = 0;

            while (i < arteriesModelsHiddenArray.Length)
            {
                arteriesModelsHiddenArray[i].GetComponent<Collider>().enabled = true;

                i++;
            }

            ((UnityEngine.UI.Button)unhideAllButton.GetComponent(typeof(UnityEngine.UI.Button))).interactable = false;

            ((UnityEngine.UI.Button)unhideAllButtonText.GetComponent(typeof(UnityEngine.UI.Button))).interactable = false;
        }

        // Show and hide model design buttons

        backButton.SetActive(false);

        hideButton.SetActive(true);

        // deselectAll runs after visibility is restored and before the toggles are reset from
        // their snapshots.
        deselectAll();

        // Restore the same state of toggle groups and bring onto camera the models that were visible, only if there are models of the group in the museum

        if (bonesModelsVisibleArray.Length > 0)
        {
            // A toggle is written only when it differs from its snapshot, which avoids raising
            // change events for no change. Groups with no visible models are skipped entirely, and
            // their toggle fields keep their current values.
            if (bonesToggleIsOn != bonesToggleIsOnLast)
            {
                ((UnityEngine.UI.Toggle)groupBonesToggle.GetComponent(typeof(UnityEngine.UI.Toggle))).isOn = bonesToggleIsOnLast;

                bonesToggleIsOn = bonesToggleIsOnLast;
            }

            if (pinsBonesToggleIsOn != pinsBonesToggleIsOnLast)
            {
                ((UnityEngine.UI.Toggle)groupBonesPinsToggle.GetComponent(typeof(UnityEngine.UI.Toggle))).isOn = pinsBonesToggleIsOnLast;

                pinsBonesToggleIsOn = pinsBonesToggleIsOnLast;
            }
        }

        if (musclesModelsVisibleArray.Length > 0)
        {
            if (musclesToggleIsOn != musclesToggleIsOnLast)
            {
                ((UnityEngine.UI.Toggle)groupMusclesToggle.GetComponent(typeof(UnityEngine.UI.Toggle))).isOn = musclesToggleIsOnLast;

                musclesToggleIsOn = musclesToggleIsOnLast;
            }

            if (pinsMusclesToggleIsOn != pinsMusclesToggleIsOnLast)
            {
                ((UnityEngine.UI.Toggle)groupMusclesPinsToggle.GetComponent(typeof(UnityEngine.UI.Toggle))).isOn = pinsMusclesToggleIsOnLast;

                pinsMusclesToggleIsOn = pinsMusclesToggleIsOnLast;
            }
        }

        if (nervesModelsVisibleArray.Length > 0)
        {
            if (nervesToggleIsOn != nervesToggleIsOnLast)
            {
                ((UnityEngine.UI.Toggle)groupNervesToggle.GetComponent(typeof(UnityEngine.UI.Toggle))).isOn = nervesToggleIsOnLast;

                nervesToggleIsOn = nervesToggleIsOnLast;
            }

            if (pinsNervesToggleIsOn != pinsNervesToggleIsOnLast)
            {
                ((UnityEngine.UI.Toggle)groupNervesPinsToggle.GetComponent(typeof(UnityEngine.UI.Toggle))).isOn = pinsNervesToggleIsOnLast;

                pinsNervesToggleIsOn = pinsNervesToggleIsOnLast;
            }
        }

        if (veinsModelsVisibleArray.Length > 0)
        {
            if (veinsToggleIsOn != veinsToggleIsOnLast)
            {
                ((UnityEngine.UI.Toggle)groupVeinsToggle.GetComponent(typeof(UnityEngine.UI.Toggle))).isOn = veinsToggleIsOnLast;

                veinsToggleIsOn = veinsToggleIsOnLast;
            }

            if (pinsVeinsToggleIsOn != pinsVeinsToggleIsOnLast)
            {
                ((UnityEngine.UI.Toggle)groupVeinsPinsToggle.GetComponent(typeof(UnityEngine.UI.Toggle))).isOn = pinsVeinsToggleIsOnLast;

                pinsVeinsToggleIsOn = pinsVeinsToggleIsOnLast;
            }
        }

        if (arteriesModelsVisibleArray.Length > 0)
        {
            if (arteriesToggleIsOn != arteriesToggleIsOnLast)
            {
                ((UnityEngine.UI.Toggle)groupArteriesToggle.GetComponent(typeof(UnityEngine.UI.Toggle))).isOn = arteriesToggleIsOnLast;

                arteriesToggleIsOn = arteriesToggleIsOnLast;
            }

            if (pinsArteriesToggleIsOn != pinsArteriesToggleIsOnLast)
            {
                ((UnityEngine.UI.Toggle)groupArteriesPinsToggle.GetComponent(typeof(UnityEngine.UI.Toggle))).isOn = pinsArteriesToggleIsOnLast;

                pinsArteriesToggleIsOn = pinsArteriesToggleIsOnLast;
            }
        }

        // Restore the muscles layer visibility

        if (muscles_group == true)
        {
            // The muscle layer view is rebuilt from the top layer. The layer is set to
            // maxMusclesLayer with More hidden and Less shown, and musclesLayerLess is called
            // musclesLayerLevel times. For example, a level of 2 peels two layers.
            currentMusclesLayer = maxMusclesLayer;

            musclesLayersModeButton.SetActive(true);
            musclesLayerMoreButton.SetActive(false);
            musclesLayerLessButton.SetActive(true);

            if (musclesLayerLevel > 0)
            {
                for (int p = 0; p < musclesLayerLevel; p++)
                {
                    // Logs the loop counter on every step.
                    Debug.Log("p: " + p);

                    musclesLayerLess();
                }

                ((UnityEngine.UI.Button)unhideAllButton.GetComponent(typeof(UnityEngine.UI.Button))).interactable = true;

                ((UnityEngine.UI.Button)unhideAllButtonText.GetComponent(typeof(UnityEngine.UI.Button))).interactable = true;
            }
        }

        // Enable and hide button 'Pins'

        if ((bones_group == true && pinsBonesArray.Length > 0) || 
            (muscles_group == true && pinsMusclesArray.Length > 0) || 
            (nerves_group == true && pinsNervesArray.Length > 0) || 
            (veins_group == true && pinsVeinsArray.Length > 0) || 
            (arteries_group == true && pinsArteriesArray.Length > 0))
        {
            ((UnityEngine.UI.Button)pinsButton.GetComponent(typeof(UnityEngine.UI.Button))).interactable = true;

            ((UnityEngine.UI.Button)pinsButtonText.GetComponent(typeof(UnityEngine.UI.Button))).interactable = true; 
        }
        else
        {
            ((UnityEngine.UI.Button)pinsButton.GetComponent(typeof(UnityEngine.UI.Button))).interactable = false;

            ((UnityEngine.UI.Button)pinsButtonText.GetComponent(typeof(UnityEngine.UI.Button))).interactable = false; 
        }

        // Undoes the showHidePins call that FrameItem made when pins had been hidden.
        if (pinsVisibleLast != pinsVisible)
        {
            showHidePins();
        }

        // Clearing itemSolo lets the item branch of FrameItem run again.
        itemSolo = false;

        filterButton.GetComponent<UnityEngine.UI.Button>().interactable = true;
    }

    /// <summary>
    /// Derives the horizontal field of view from the camera's vertical one and its aspect ratio,
    /// using hFOV = 2 * atan(tan(vFOV / 2) * aspect). For example, vFOV 60 with aspect 16:9 (1.778)
    /// gives tan 30° ≈ 0.577, times 1.778 ≈ 1.026, atan ≈ 45.7°, so hFOV ≈ 91.5°.
    /// </summary>
    public virtual void calculateFOV()
    {
        vFOV = Camera.main.fieldOfView;

        vFOVInRads = vFOV * Mathf.Deg2Rad;

        hFOVInRads = 2 * Mathf.Atan(Mathf.Tan(vFOVInRads / 2) * (Camera.main.aspect));

        hFOV = hFOVInRads * Mathf.Rad2Deg;
    }

    /// <summary>
    /// Turns the min/max bounding box fields into a camera x, y and z that fit the box on screen.
    /// It then places the helper objects DummyCenterObj and RelativeCenterObj and records
    /// cameraStartPos. Objects with both of those names must exist and be active, or Find returns
    /// null and the transform access throws.
    /// </summary>
    public virtual void frameItemCamera()     // Function called with double clicks
    {
        // Compute the center of the item's frame

        cameraFrameItemX = (maxBoundingBoxX + minBoundingBoxX) / 2;

        // The frame centre is the midpoint of the box on each axis. For a box whose x runs from -1
        // to 3, the centre x is 1.
        cameraFrameItemY = (maxBoundingBoxY + minBoundingBoxY) / 2;

        // Compute the frame extent of the item. Horizontal and Vertical, beginning from the center of the frame of the object

        itemHorizExtent = maxBoundingBoxX - cameraFrameItemX + boundingBoxMargin; // Margin for both extents so item is not touching the edges of the viewing window

        // Extents are half-sizes measured from that centre, plus boundingBoxMargin on each side.
        // The x example above gives 3 - 1 + margin = 2 + margin.
        itemVertExtent = maxBoundingBoxY - cameraFrameItemY + boundingBoxMargin;

        // Calculate hFOV to determine camera position

        calculateFOV();

        // Set camera z depending on if viewing with bigger horiz or vert extents

        float screenWidth = Screen.width;

        float screenHeight = Screen.height;

        // The item's extent ratio is compared with the screen's. If the item is relatively wider
        // than the screen, its horizontal extent sets the distance; otherwise its vertical extent
        // does. A zero vertical extent with a positive horizontal one gives an infinite ratio and
        // takes the horizontal branch.
        if (!((itemHorizExtent / itemVertExtent) <= (screenWidth / screenHeight)))
        {
            cameraPosZ = -((itemHorizExtent * (1 / Mathf.Tan((hFOV / 2) * Mathf.Deg2Rad))) + Mathf.Abs((maxBoundingBoxZ - minBoundingBoxZ) / 2));
        }
        else
        {
            // Distance = extent / tan(FOV / 2) + half the box depth, negated. For example, with
            // vFOV 60, a vertical extent of 1.5 and a depth of 2: 1.5 / 0.577 ≈ 2.60, plus 1 gives
            // 3.60, so cameraPosZ ≈ -3.60.
            cameraPosZ = -((itemVertExtent * (1 / Mathf.Tan((vFOV / 2) * Mathf.Deg2Rad))) + Mathf.Abs((maxBoundingBoxZ - minBoundingBoxZ) / 2));
        }

        // Without regionsIndex, only framingItem is set, and the camera is not moved in this
        // method.
        if (!regionsIndex)
        {
            framingItem = true; 
        }
        else
        {
            // With regionsIndex, the rotation values on ObjRotation_Script and centerObj's
            // rotation are reset to zero before the camera is placed. This ensures the box, which
            // was measured in world space, lines up with the new camera position.
            ObjRotation_Script.xRotation = 0;
            ObjRotation_Script.yRotation = 0;

            centerObj.transform.rotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);

            // Frame the item.
            UnityEngine.Camera.main.transform.position = new Vector3(cameraFrameItemX, cameraFrameItemY, cameraPosZ);
        }
        
        // DummyCenterObj is first put at the 3D centre of the box, and RelativeCenterObj is copied
        // from it before centerToRelativeCenterObj runs.
        Vector3 dummyCenterObjPos = new Vector3((maxBoundingBoxX+minBoundingBoxX)/2, (maxBoundingBoxY + minBoundingBoxY) / 2, (maxBoundingBoxZ + minBoundingBoxZ) / 2);

        GameObject.Find("DummyCenterObj").transform.position = dummyCenterObjPos;
        GameObject.Find("RelativeCenterObj").transform.position = GameObject.Find("DummyCenterObj").transform.position;

        centerToRelativeCenterObj();

        // DummyCenterObj then takes the camera's current x and y and a z of 0, one axis at a time.
        // When regionsIndex is false the camera has not moved yet, so these are its pre-framing
        // coordinates.
        Vector3 tempXPosVector = GameObject.Find("DummyCenterObj").transform.position;
        tempXPosVector.x = Camera.main.transform.position.x;
        GameObject.Find("DummyCenterObj").transform.position = tempXPosVector;

        Vector3 tempYPosVector = GameObject.Find("DummyCenterObj").transform.position;
        tempYPosVector.y = Camera.main.transform.position.y;
        GameObject.Find("DummyCenterObj").transform.position = tempYPosVector;

        Vector3 tempZPosVector = GameObject.Find("DummyCenterObj").transform.position;
        tempZPosVector.z = 0;
        GameObject.Find("DummyCenterObj").transform.position = tempZPosVector;

        // Overwrites the position FrameItem saved before framing with the camera's position at
        // this point.
        cameraStartPos = Camera.main.transform.position;
    }
}
