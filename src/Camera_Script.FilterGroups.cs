/*
 * Builds and drives the filter-groups panel, where the user shows or hides each model group
 * (bones, muscles, veins, arteries, nerves) and its pins. load_filterGroupsToggles reads group
 * rows from the database and creates a row for each group that has visible models. Each row holds
 * a group toggle and a pins toggle, wired through AddListenerToggleGroup or
 * AddListenerToggleGroupPins to a handler bound to the group name. showHideGroup reacts to a group
 * toggle. It activates or deactivates the group's hierarchy object, updates the per-group flags,
 * pins toggles and visible-group counter, and rebuilds the combined model arrays. GameObject.Find
 * later relies on the toggle names built at load time, so that naming pattern and the database
 * names must stay in step.
 */
using System.Collections;
using System.Linq;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;
using UnityEngine.UI;

public partial class Camera_Script : MonoBehaviour
{
    /// <summary>
    /// Rebuilds the group rows from the database, stores the resulting toggles in the group fields
    /// and leaves the container hidden. It has to run before showHideGroup, which reads those
    /// fields.
    /// </summary>
    public virtual void load_filterGroupsToggles()
    {
        // The container is activated first because GameObject.Find, used below to look up the new
        // toggles by name, only returns active objects.
        filterGroupsContainerPanel.SetActive(true);
        // Each row holds the group id at index 0, its base name at index 1 and localized labels at
        // indexes 2 to 10.
        ArrayList rows = groupsReadDB();
        UnityScript.Lang.Array groupIds = new UnityScript.Lang.Array();
        UnityScript.Lang.Array groupLabels = new UnityScript.Lang.Array();
        UnityScript.Lang.Array groupNames = new UnityScript.Lang.Array();
        foreach (ArrayList row in rows)
        {
            int groupId = RuntimeServices.UnboxInt32(row[0]);
            string label = default(string);
            string name = ((string)(row[1]));
            // The label column follows languageMain, so "fr" reads column 3. Any code not listed
            // falls back to the name in column 1.
            if (languageMain == "it")
            {
                label = ((string)(row[2]));
            }
            else if (languageMain == "fr")
            {
                label = ((string)(row[3]));
            }
            else if (languageMain == "de")
            {
                label = ((string)(row[4]));
            }
            else if (languageMain == "jp")
            {
                label = ((string)(row[5]));
            }
            else if (languageMain == "ko")
            {
                label = ((string)(row[6]));
            }
            else if (languageMain == "zh")
            {
                label = ((string)(row[7]));
            }
            else if (languageMain == "ru")
            {
                label = ((string)(row[8]));
            }
            else if (languageMain == "es")
            {
                label = ((string)(row[9]));
            }
            else if (languageMain == "pt")
            {
                label = ((string)(row[10]));
            }
            else
            {
                label = ((string)(row[1]));
            }
            // The three arrays stay parallel: index i of each refers to the same database row.
            groupIds.Add(groupId);
            groupLabels.Add(label);
            groupNames.Add(name);
        }
        // numberOfVisibleGroups restarts here and counts only the rows actually created;
        // showHideGroup then adjusts it by one on each toggle change.
        numberOfVisibleGroups = 0;
        string groupName = null;
        int i = default(int);
        for (i = 0; i < groupIds.length; i++)
        {
            // Only ids 1, 2, 4, 5 and 6 get a row, and only when that group has at least one model
            // in its visible array. A row with any other id, such as 3, is skipped.
            if ((RuntimeServices.EqualityOperator(groupIds[i], 1) && bonesModelsVisibleArray.Length > 0) || (RuntimeServices.EqualityOperator(groupIds[i], 2) && musclesModelsVisibleArray.Length > 0) || (RuntimeServices.EqualityOperator(groupIds[i], 4) && veinsModelsVisibleArray.Length > 0) || (RuntimeServices.EqualityOperator(groupIds[i], 5) && arteriesModelsVisibleArray.Length > 0) || (RuntimeServices.EqualityOperator(groupIds[i], 6) && nervesModelsVisibleArray.Length > 0))
            {
                string groupLabel = ((string)(groupLabels[i]));
                groupName = ((string)(groupNames[i]));
                // Each row panel gets two children, the group toggle and the pins toggle.
                // SetParent with false keeps the prefab's local layout instead of its world
                // position.
                GameObject rowPanel = UnityEngine.Object.Instantiate<GameObject>(filterGroupRowPanel);
                rowPanel.transform.SetParent(filterGroupsPanel.transform, false);
                Toggle groupToggle = UnityEngine.Object.Instantiate<Toggle>(filterGroupToggle);
                groupToggle.transform.SetParent(rowPanel.transform, false);
                ((Text)groupToggle.GetComponentInChildren(typeof(Text))).text = groupLabel;
                // These object names must match the strings passed to GameObject.Find below and
                // the names compared in showHideGroup, so they depend on column 1 holding values
                // such as "Bones".
                groupToggle.name = "Group " + groupName + " Toggle";
                Toggle pinsToggle = UnityEngine.Object.Instantiate<Toggle>(filterGroupPinsToggle);
                pinsToggle.transform.SetParent(rowPanel.transform, false);
                pinsToggle.name = "Group " + groupName + " Pins Toggle";
                Toggle groupToggleComponent = ((Toggle)groupToggle.GetComponent(typeof(Toggle)));
                AddListenerToggleGroup(groupToggleComponent, groupName);
                Toggle pinsToggleComponent = ((Toggle)pinsToggle.GetComponent(typeof(Toggle)));
                AddListenerToggleGroupPins(pinsToggleComponent, groupName);
                numberOfVisibleGroups += 1;
            }
        }
        // The container is capped at 90% of screen height. On a 1080-pixel screen, a 1200-high
        // panel becomes 972 while an 800-high panel is left as is.
        float maxPanelHeight = (float)Screen.height * 0.9f;
        RectTransform containerRect = ((RectTransform)filterGroupsContainerPanel.GetComponent(typeof(RectTransform)));
        if (containerRect.rect.height >= maxPanelHeight)
        {
            containerRect.sizeDelta = new Vector2(containerRect.sizeDelta.x, maxPanelHeight);
        }
        // Each lookup returns null for a group whose row was not created, which the touch-device
        // checks below tolerate.
        groupBonesToggle = GameObject.Find("Group Bones Toggle");
        groupMusclesToggle = GameObject.Find("Group Muscles Toggle");
        groupVeinsToggle = GameObject.Find("Group Veins Toggle");
        groupArteriesToggle = GameObject.Find("Group Arteries Toggle");
        groupNervesToggle = GameObject.Find("Group Nerves Toggle");
        groupBonesPinsToggle = GameObject.Find("Group Bones Pins Toggle");
        groupMusclesPinsToggle = GameObject.Find("Group Muscles Pins Toggle");
        groupVeinsPinsToggle = GameObject.Find("Group Veins Pins Toggle");
        groupArteriesPinsToggle = GameObject.Find("Group Arteries Pins Toggle");
        groupNervesPinsToggle = GameObject.Find("Group Nerves Pins Toggle");
        // On touch devices the highlighted tint is set to the normal tint, so a tapped toggle
        // keeps its normal colour. ColorBlock is a struct, so each one is copied, changed and
        // assigned back.
        if (isTouchDevice)
        {
            if (groupBonesToggle)
            {
                ColorBlock bonesColors = ((Toggle)groupBonesToggle.GetComponent(typeof(Toggle))).colors;
                bonesColors.highlightedColor = bonesColors.normalColor;
                ((Toggle)groupBonesToggle.GetComponent(typeof(Toggle))).colors = bonesColors;
            }
            if (groupMusclesToggle)
            {
                ColorBlock musclesColors = ((Toggle)groupMusclesToggle.GetComponent(typeof(Toggle))).colors;
                musclesColors.highlightedColor = musclesColors.normalColor;
                ((Toggle)groupMusclesToggle.GetComponent(typeof(Toggle))).colors = musclesColors;
            }
            if (groupVeinsToggle)
            {
                ColorBlock veinsColors = ((Toggle)groupVeinsToggle.GetComponent(typeof(Toggle))).colors;
                veinsColors.highlightedColor = veinsColors.normalColor;
                ((Toggle)groupVeinsToggle.GetComponent(typeof(Toggle))).colors = veinsColors;
            }
            if (groupArteriesToggle)
            {
                ColorBlock arteriesColors = ((Toggle)groupArteriesToggle.GetComponent(typeof(Toggle))).colors;
                arteriesColors.highlightedColor = arteriesColors.normalColor;
                ((Toggle)groupArteriesToggle.GetComponent(typeof(Toggle))).colors = arteriesColors;
            }
            if (groupNervesToggle)
            {
                ColorBlock nervesColors = ((Toggle)groupNervesToggle.GetComponent(typeof(Toggle))).colors;
                nervesColors.highlightedColor = nervesColors.normalColor;
                ((Toggle)groupNervesToggle.GetComponent(typeof(Toggle))).colors = nervesColors;
            }
            if (groupBonesPinsToggle)
            {
                ColorBlock bonesPinsColors = ((Toggle)groupBonesPinsToggle.GetComponent(typeof(Toggle))).colors;
                bonesPinsColors.highlightedColor = bonesPinsColors.normalColor;
                ((Toggle)groupBonesPinsToggle.GetComponent(typeof(Toggle))).colors = bonesPinsColors;
            }
            if (groupMusclesPinsToggle)
            {
                ColorBlock musclesPinsColors = ((Toggle)groupMusclesPinsToggle.GetComponent(typeof(Toggle))).colors;
                musclesPinsColors.highlightedColor = musclesPinsColors.normalColor;
                ((Toggle)groupMusclesPinsToggle.GetComponent(typeof(Toggle))).colors = musclesPinsColors;
            }
            if (groupVeinsPinsToggle)
            {
                ColorBlock veinsPinsColors = ((Toggle)groupVeinsPinsToggle.GetComponent(typeof(Toggle))).colors;
                veinsPinsColors.highlightedColor = veinsPinsColors.normalColor;
                ((Toggle)groupVeinsPinsToggle.GetComponent(typeof(Toggle))).colors = veinsPinsColors;
            }
            if (groupArteriesPinsToggle)
            {
                ColorBlock arteriesPinsColors = ((Toggle)groupArteriesPinsToggle.GetComponent(typeof(Toggle))).colors;
                arteriesPinsColors.highlightedColor = arteriesPinsColors.normalColor;
                ((Toggle)groupArteriesPinsToggle.GetComponent(typeof(Toggle))).colors = arteriesPinsColors;
            }
            if (groupNervesPinsToggle)
            {
                ColorBlock nervesPinsColors = ((Toggle)groupNervesPinsToggle.GetComponent(typeof(Toggle))).colors;
                nervesPinsColors.highlightedColor = nervesPinsColors.normalColor;
                ((Toggle)groupNervesPinsToggle.GetComponent(typeof(Toggle))).colors = nervesPinsColors;
            }
        }
        // Deactivation comes only after every Find call, since the lookups fail on an inactive
        // hierarchy.
        filterGroupsContainerPanel.SetActive(false);
        // A group's pins toggle is hidden when the group flag is set and its pins array is empty.
        if (bones_group && pinsBonesArray.Length == 0)
            groupBonesPinsToggle.SetActive(false);
        if (muscles_group && pinsMusclesArray.Length == 0)
            groupMusclesPinsToggle.SetActive(false);
        if (nerves_group && pinsNervesArray.Length == 0)
            groupNervesPinsToggle.SetActive(false);
        if (veins_group && pinsVeinsArray.Length == 0)
            groupVeinsPinsToggle.SetActive(false);
        if (arteries_group && pinsArteriesArray.Length == 0)
            groupArteriesPinsToggle.SetActive(false);
    }
    /// <summary>
    /// RemoveAllListeners runs first so repeated calls do not stack handlers; it clears only
    /// listeners added from script. The delegate captures grName, so each toggle reports its own
    /// group.
    /// </summary>
    public virtual void AddListenerToggleGroup(Toggle toggle, string grName)
    {
        toggle.onValueChanged.RemoveAllListeners();
        toggle.onValueChanged.AddListener(delegate { showHideGroup(grName); });
    }
    /// <summary>
    /// Handles a change of one group toggle by showing or hiding the group's object and its related
    /// buttons. It then rebuilds the combined model arrays from the per-group on flags.
    /// </summary>
    public virtual void showHideGroup(string groupName)
    {
        // The toggle is resolved from the fields filled by load_filterGroupsToggles rather than
        // passed in, and its current isOn decides which branch runs.
        Toggle groupToggle = null;
        if (groupName == "Bones")
        {
            groupToggle = ((Toggle)groupBonesToggle.GetComponent(typeof(Toggle)));
        }
        else if (groupName == "Muscles")
        {
            groupToggle = ((Toggle)groupMusclesToggle.GetComponent(typeof(Toggle)));
        }
        else if (groupName == "Veins")
        {
            groupToggle = ((Toggle)groupVeinsToggle.GetComponent(typeof(Toggle)));
        }
        else if (groupName == "Arteries")
        {
            groupToggle = ((Toggle)groupArteriesToggle.GetComponent(typeof(Toggle)));
        }
        else if (groupName == "Nerves")
        {
            groupToggle = ((Toggle)groupNervesToggle.GetComponent(typeof(Toggle)));
        }
        GameObject groupObject = null;
        // Every entry is scanned with no early exit, so if several objects share the name, the
        // last one is used.
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(groupsHierarchyArrayList);
        while (enumerator.MoveNext())
        {
            GameObject candidate = ((GameObject)(enumerator.Current));
            if (candidate.name == groupName)
            {
                groupObject = candidate;
            }
        }
        // The on branch increments numberOfVisibleGroups and the off branch decrements it. The
        // counter therefore tracks how many group toggles are on, as long as each change arrives
        // once.
        if (groupToggle.isOn)
        {
            groupObject.SetActive(true);
            numberOfVisibleGroups += 1;
            if (groupName == "Bones")
            {
                bonesToggleIsOn = true;
                // A pins toggle is shown again only when its group has pins, matching the hiding
                // done at load time.
                if (pinsBonesArray.Length > 0)
                {
                    groupBonesPinsToggle.SetActive(true);
                    groupBonesPinsToggleEnabled = true;
                }
            }
            else if (groupName == "Muscles")
            {
                musclesToggleIsOn = true;
                musclesLayersModeButton.SetActive(true);
                // The more button shows while currentMusclesLayer is below maxMusclesLayer, and
                // the less button while it is at least minMusclesLayer. With min 1, max 3 and
                // current 1 both show; with current 3 only the less button does.
                if (currentMusclesLayer < maxMusclesLayer)
                {
                    musclesLayerMoreButton.SetActive(true);
                }
                if (currentMusclesLayer > minMusclesLayer - 1)
                {
                    musclesLayerLessButton.SetActive(true);
                }
                if (pinsMusclesArray.Length > 0)
                {
                    groupMusclesPinsToggle.SetActive(true);
                    groupMusclesPinsToggleEnabled = true;
                }
            }
            else if (groupName == "Nerves")
            {
                nervesToggleIsOn = true;
                if (pinsNervesArray.Length > 0)
                {
                    groupNervesPinsToggle.SetActive(true);
                    groupNervesPinsToggleEnabled = true;
                }
            }
            else if (groupName == "Veins")
            {
                veinsToggleIsOn = true;
                if (pinsVeinsArray.Length > 0)
                {
                    groupVeinsPinsToggle.SetActive(true);
                    groupVeinsPinsToggleEnabled = true;
                }
            }
            else if (groupName == "Arteries")
            {
                arteriesToggleIsOn = true;
                if (pinsArteriesArray.Length > 0)
                {
                    groupArteriesPinsToggle.SetActive(true);
                    groupArteriesPinsToggleEnabled = true;
                }
            }
            // The pins flags are not changed here. The pins buttons become interactable if any
            // group already has its pins switched on.
            if (pinsBonesToggleIsOn || pinsMusclesToggleIsOn || pinsNervesToggleIsOn || pinsVeinsToggleIsOn || pinsArteriesToggleIsOn)
            {
                ((Button)pinsButton.GetComponent(typeof(Button))).interactable = true;
                ((Button)pinsButtonText.GetComponent(typeof(Button))).interactable = true;
            }
        }
        else
        {
            groupObject.SetActive(false);
            numberOfVisibleGroups -= 1;
            if (groupName == "Bones")
            {
                bonesToggleIsOn = false;
                // Turning a group off hides its pins toggle whether or not the group has pins.
                groupBonesPinsToggle.SetActive(false);
                groupBonesPinsToggleEnabled = false;
            }
            else if (groupName == "Muscles")
            {
                musclesToggleIsOn = false;
                musclesLayersModeButton.SetActive(false);
                musclesLayerMoreButton.SetActive(false);
                musclesLayerLessButton.SetActive(false);
                groupMusclesPinsToggle.SetActive(false);
                groupMusclesPinsToggleEnabled = false;
            }
            else if (groupName == "Nerves")
            {
                nervesToggleIsOn = false;
                groupNervesPinsToggle.SetActive(false);
                groupNervesPinsToggleEnabled = false;
            }
            else if (groupName == "Veins")
            {
                veinsToggleIsOn = false;
                groupVeinsPinsToggle.SetActive(false);
                groupVeinsPinsToggleEnabled = false;
            }
            else if (groupName == "Arteries")
            {
                arteriesToggleIsOn = false;
                groupArteriesPinsToggle.SetActive(false);
                groupArteriesPinsToggleEnabled = false;
            }
            // The pins buttons are disabled only when no group has pins switched on.
            if ( !pinsBonesToggleIsOn && !pinsMusclesToggleIsOn && !pinsNervesToggleIsOn && !pinsVeinsToggleIsOn && !pinsArteriesToggleIsOn)
            {
                ((Button)pinsButton.GetComponent(typeof(Button))).interactable = false;
                ((Button)pinsButtonText.GetComponent(typeof(Button))).interactable = false;
            }
        }
        // The combined array is rebuilt from scratch on every toggle change. Only groups whose
        // toggle is on are added, in this fixed order: bones, muscles, nerves, veins, arteries.
        allModelsHiddenArray = new GameObject[0];
        if (bonesToggleIsOn)
            allModelsHiddenArray = allModelsHiddenArray.Concat(bonesModelsHiddenArray).ToArray();
        if (musclesToggleIsOn)
            allModelsHiddenArray = allModelsHiddenArray.Concat(musclesModelsHiddenArray).ToArray();
        if (nervesToggleIsOn)
            allModelsHiddenArray = allModelsHiddenArray.Concat(nervesModelsHiddenArray).ToArray();
        if (veinsToggleIsOn)
            allModelsHiddenArray = allModelsHiddenArray.Concat(veinsModelsHiddenArray).ToArray();
        if (arteriesToggleIsOn)
            allModelsHiddenArray = allModelsHiddenArray.Concat(arteriesModelsHiddenArray).ToArray();
        // allVisibleModelsArray is a UnityScript Array holding the same objects as
        // allModelsHiddenArray.
        allVisibleModelsArray = new UnityScript.Lang.Array(((IEnumerable)(allModelsHiddenArray)));
        // The close button is shown only while at least one group is visible. For example, with
        // three groups on, turning all three off brings the counter to 0 and hides it.
        if (numberOfVisibleGroups > 0)
            filterGroupsCloseButton.SetActive(true);
        else
        {
            filterGroupsCloseButton.SetActive(false);
        }
    }
    /// <summary>
    /// Same pattern as AddListenerToggleGroup, routing changes of the pins toggle to
    /// showHideGroupPins with the captured group name.
    /// </summary>
    public virtual void AddListenerToggleGroupPins(Toggle toggle, string grName)
    {
        toggle.onValueChanged.RemoveAllListeners();
        toggle.onValueChanged.AddListener(delegate { showHideGroupPins(grName); });
    }
}
