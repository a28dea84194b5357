/*
 * Coroutine that fills the details panel for the selected model or pin and then opens it. It first
 * resets the panel's controls, then reads rows through the class's database helpers. From each row
 * it takes the name column for the main language and, for muscle models, five anatomy texts; any
 * text equal to "n/a" hides its sub-panel. If the secondary language differs from the main one, a
 * second name label is filled, otherwise it is hidden. After a 0.1 s wait it sets the shared flags
 * detailsPanelAniTime, openDetailsPanel and detailsPanelIsOpen, and decides whether the expand
 * button is visible.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;
using System.Security.Cryptography;
using System.Xml.Xsl;
using UnityEngine.UI;
using Toggle = UnityEngine.UI.Toggle;

public partial class Camera_Script : MonoBehaviour
{
    public IEnumerator openDetailsPanelRoutine(string modelType)
    {
        // Reset happens before any data is read; hideDetailsPanel is called again inside each
        // branch, after its database read, so every path hides the panel before filling it.
        hideDetailsPanel();
        // The muscle-details state is cleared on every call, so the panel always starts unexpanded
        // whatever it showed before.
        musclesDetailsPanelIsOpen = false;
        // Five of the six gallery buttons are switched off here and nothing later in this method
        // turns them back on; only the name gallery button can be re-enabled below.
        detailsOriginGalleryButton.SetActive(false);
        detailsInsertionGalleryButton.SetActive(false);
        detailsInnervationGalleryButton.SetActive(false);
        detailsBloodSupplyGalleryButton.SetActive(false);
        detailsActionGalleryButton.SetActive(false);
        // The expand button always returns to its open-state sprite and label. Resources.Load
        // returns null for a missing asset, and the as-cast then leaves the Image with no sprite.
        expandDetailsButton.GetComponent<Image>().sprite = Resources.Load("UI/UI Textures/FreccettaOpen", typeof(Sprite)) as Sprite;
        expandDetailsButtonText.GetComponent<Text>().text = expandDetailsButtonOpenLocalText;

        // name gallery button
        detailsNameGalleryButton.SetActive(false);
        // Only the row count matters here: one or more rows enables the name gallery button. For
        // pins, the check further down overrides this result.
        ArrayList nameDetailsExist = galleryReadDB("name");
        if (nameDetailsExist.Count > 0)
        {
            detailsNameGalleryButton.SetActive(true);
        }

        // LOAD TEXTS
        string name = null;
        // All texts start as null and stay null if the matching read returns no rows.
        // latinNamesReading holds the secondary-language name whatever that language is, not only
        // Latin.
        string originText = null;
        string insertionText = null;
        string innervationText = null;
        string bloodSupplyText = null;
        string actionText = null;
        string latinNamesReading = null;
        // Only "model" and "pin" fill the labels. Any other value skips both branches, leaving the
        // previous texts in place, but the panel is still opened below.
        if (modelType == "model")
        {
            hideDetailsPanel();
            ArrayList modelDetails = null;
            // The table name decides two things: which read method is used, and whether columns 11
            // to 15 are read later. For other tables the five anatomy texts stay null.
            if (selectedModelTableName == "models_muscles")
            {
                modelDetails = detailsMuscleReadDB();
            }
            else
            {
                modelDetails = detailsReadDB();
            }
            // Row layout: column 0 is the default name, 1 to 9 are it, fr, de, jp, ko, zh, ru, es,
            // pt, and 11 to 15 are origin, insertion, innervation, blood supply and action. Each
            // row overwrites the locals, so with several rows the last one wins. Example:
            // languageMain "de" gives names[3].
            foreach (ArrayList names in modelDetails)
            {
                if (languageMain == "it")
                {
                    name = (string)names[1];
                    if (selectedModelTableName == "models_muscles")
                    {
                        originText = (string)names[11];
                        insertionText = (string)names[12];
                        innervationText = (string)names[13];
                        bloodSupplyText = (string)names[14];
                        actionText = (string)names[15];
                    }
                }
                else if (languageMain == "fr")
                {
                    name = (string)names[2];
                    if (selectedModelTableName == "models_muscles")
                    {
                        originText = (string)names[11];
                        insertionText = (string)names[12];
                        innervationText = (string)names[13];
                        bloodSupplyText = (string)names[14];
                        actionText = (string)names[15];
                    }
                }
                else if (languageMain == "de")
                {
                    name = (string)names[3];
                    if (selectedModelTableName == "models_muscles")
                    {
                        originText = (string)names[11];
                        insertionText = (string)names[12];
                        innervationText = (string)names[13];
                        bloodSupplyText = (string)names[14];
                        actionText = (string)names[15];
                    }
                }
                else if (languageMain == "jp")
                {
                    name = (string)names[4];
                    if (selectedModelTableName == "models_muscles")
                    {
                        originText = (string)names[11];
                        insertionText = (string)names[12];
                        innervationText = (string)names[13];
                        bloodSupplyText = (string)names[14];
                        actionText = (string)names[15];
                    }
                }
                else if (languageMain == "ko")
                {
                    name = (string)names[5];
                    if (selectedModelTableName == "models_muscles")
                    {
                        originText = (string)names[11];
                        insertionText = (string)names[12];
                        innervationText = (string)names[13];
                        bloodSupplyText = (string)names[14];
                        actionText = (string)names[15];
                    }
                }
                else if (languageMain == "zh")
                {
                    name = (string)names[6];
                    if (selectedModelTableName == "models_muscles")
                    {
                        originText = (string)names[11];
                        insertionText = (string)names[12];
                        innervationText = (string)names[13];
                        bloodSupplyText = (string)names[14];
                        actionText = (string)names[15];
                    }
                }
                else if (languageMain == "ru")
                {
                    name = (string)names[7];
                    if (selectedModelTableName == "models_muscles")
                    {
                        originText = (string)names[11];
                        insertionText = (string)names[12];
                        innervationText = (string)names[13];
                        bloodSupplyText = (string)names[14];
                        actionText = (string)names[15];
                    }
                }
                else if (languageMain == "es")
                {
                    name = (string)names[8];
                    if (selectedModelTableName == "models_muscles")
                    {
                        originText = (string)names[11];
                        insertionText = (string)names[12];
                        innervationText = (string)names[13];
                        bloodSupplyText = (string)names[14];
                        actionText = (string)names[15];
                    }
                }
                else if (languageMain == "pt")
                {
                    name = (string)names[9];
                    if (selectedModelTableName == "models_muscles")
                    {
                        originText = (string)names[11];
                        insertionText = (string)names[12];
                        innervationText = (string)names[13];
                        bloodSupplyText = (string)names[14];
                        actionText = (string)names[15];
                    }
                }
                else
                {
                    // Any main language not listed, including "latin", uses column 0, because the
                    // main-language chain has no Latin branch.
                    name = (string)names[0];
                    if (selectedModelTableName == "models_muscles")
                    {
                        originText = (string)names[11];
                        insertionText = (string)names[12];
                        innervationText = (string)names[13];
                        bloodSupplyText = (string)names[14];
                        actionText = (string)names[15];
                    }
                }
            }
            // Labels are assigned only after the loop, so they show the values of the final row
            // read.
            detailNameText.text = name;
            detailOriginText.text = originText;
            detailInsertionText.text = insertionText;
            detailInnervationText.text = innervationText;
            detailBloodSupplyText.text = bloodSupplyText;
            detailActionText.text = actionText;

            // "n/a" marks a missing value, and each sub-panel is shown or hidden from its own
            // text. The match is exact and case-sensitive, so "N/A" or an empty string still shows
            // the panel.
            if (originText == "n/a")
            {
                originPanel.SetActive(false);
            }
            else
            {
                originPanel.SetActive(true);
            }
            if (insertionText == "n/a")
            {
                insertionPanel.SetActive(false);
            }
            else
            {
                insertionPanel.SetActive(true);
            }
            if (innervationText == "n/a")
            {
                innervationPanel.SetActive(false);
            }
            else
            {
                innervationPanel.SetActive(true);
            }
            if (bloodSupplyText == "n/a")
            {
                // The blood-supply text drives bloodySupplyPanel, which is used under that name
                // here and in the expand-button check at the end.
                bloodySupplyPanel.SetActive(false);
            }
            else
            {
                bloodySupplyPanel.SetActive(true);
            }
            if (actionText == "n/a")
            {
                actionPanel.SetActive(false);
            }
            else
            {
                actionPanel.SetActive(true);
            }

            // SECONDARY LANGUAGE LOAD
            if (languageSecondary != languageMain)
            {
                // The secondary loop walks the same rows again and also lets the last row win.
                // Only here does "latin" map to column 10; unknown codes fall back to column 0.
                foreach (ArrayList names in modelDetails)
                {
                    if (languageSecondary == "it")
                    {
                        latinNamesReading = (string)names[1];
                    }
                    else if (languageSecondary == "fr")
                    {
                        latinNamesReading = (string)names[2];
                    }
                    else if (languageSecondary == "de")
                    {
                        latinNamesReading = (string)names[3];
                    }
                    else if (languageSecondary == "jp")
                    {
                        latinNamesReading = (string)names[4];
                    }
                    else if (languageSecondary == "ko")
                    {
                        latinNamesReading = (string)names[5];
                    }
                    else if (languageSecondary == "zh")
                    {
                        latinNamesReading = (string)names[6];
                    }
                    else if (languageSecondary == "ru")
                    {
                        latinNamesReading = (string)names[7];
                    }
                    else if (languageSecondary == "es")
                    {
                        latinNamesReading = (string)names[8];
                    }
                    else if (languageSecondary == "pt")
                    {
                        latinNamesReading = (string)names[9];
                    }
                    else if (languageSecondary == "latin")
                    {
                        latinNamesReading = (string)names[10];
                    }
                    else
                    {
                        latinNamesReading = (string)names[0];
                    }
                }
                // The label object is activated before its Text is set, so the same component
                // shows the secondary name.
                detailName2Text.SetActive(true);
                detailName2Text.GetComponent<Text>().text = latinNamesReading;
            }
            else
            {
                // When both languages match, the second label is hidden instead of repeating the
                // main name.
                detailName2Text.SetActive(false);
            }
        }
        else if (modelType == "pin")
        {
            // name gallery button
            detailsNameGalleryButton.SetActive(false);
            // For pins, the pin gallery read decides the name gallery button, replacing the result
            // of the name check made earlier.
            ArrayList pinDetailsExists = galleryPinReadDB();
            if (pinDetailsExists.Count > 0)
            {
                detailsNameGalleryButton.SetActive(true);
            }

            hideDetailsPanel();
            // Pin rows use the same name columns 0 to 10 as models. No anatomy texts are read, so
            // the five sub-panels keep whatever active state they had before this call.
            ArrayList pinDetails = detailsPinReadDB();
            // Each pin row overwrites name, so the last row wins. Example: languageMain "zh" takes
            // names[6].
            foreach (ArrayList names in pinDetails)
            {
                if (languageMain == "it")
                {
                    name = (string)names[1];
                }
                else if (languageMain == "fr")
                {
                    name = (string)names[2];
                }
                else if (languageMain == "de")
                {
                    name = (string)names[3];
                }
                else if (languageMain == "jp")
                {
                    name = (string)names[4];
                }
                else if (languageMain == "ko")
                {
                    name = (string)names[5];
                }
                else if (languageMain == "zh")
                {
                    name = (string)names[6];
                }
                else if (languageMain == "ru")
                {
                    name = (string)names[7];
                }
                else if (languageMain == "es")
                {
                    name = (string)names[8];
                }
                else if (languageMain == "pt")
                {
                    name = (string)names[9];
                }
                else
                {
                    name = (string)names[0];
                }
            }
            // Only the main name label is set for pins; the anatomy labels keep their earlier
            // text.
            detailNameText.text = name;

            // SECONDARY LANGUAGE LOAD
            if (languageSecondary != languageMain)
            {
                // This is the same secondary-language mapping as in the model branch, including
                // column 10 for "latin", applied to the pin rows.
                foreach (ArrayList names in pinDetails)
                {
                    if (languageSecondary == "it")
                    {
                        latinNamesReading = (string)names[1];
                    }
                    else if (languageSecondary == "fr")
                    {
                        latinNamesReading = (string)names[2];
                    }
                    else if (languageSecondary == "de")
                    {
                        latinNamesReading = (string)names[3];
                    }
                    else if (languageSecondary == "jp")
                    {
                        latinNamesReading = (string)names[4];
                    }
                    else if (languageSecondary == "ko")
                    {
                        latinNamesReading = (string)names[5];
                    }
                    else if (languageSecondary == "zh")
                    {
                        latinNamesReading = (string)names[6];
                    }
                    else if (languageSecondary == "ru")
                    {
                        latinNamesReading = (string)names[7];
                    }
                    else if (languageSecondary == "es")
                    {
                        latinNamesReading = (string)names[8];
                    }
                    else if (languageSecondary == "pt")
                    {
                        latinNamesReading = (string)names[9];
                    }
                    else if (languageSecondary == "latin")
                    {
                        latinNamesReading = (string)names[10];
                    }
                    else
                    {
                        latinNamesReading = (string)names[0];
                    }
                }
                detailName2Text.SetActive(true);
                detailName2Text.GetComponent<Text>().text = latinNamesReading;
            }
            else
            {
                detailName2Text.SetActive(false);
            }
            // END

        }

        (detailsPanel.GetComponent<RectTransform>()).sizeDelta = new Vector2(-500, 0);
        // The panel's RectTransform sizeDelta has just been set to (-500, 0). The coroutine then
        // waits 0.1 s of scaled time before the open flags are set, so if Time.timeScale is 0 it
        // does not resume.
        yield return new WaitForSeconds(0.1f);

        // OPEN
        detailsPanelAniTime = 0;
        // The animation timer is zeroed before these flags are raised, so the open state always
        // starts from time 0 for this opening.
        openDetailsPanel = true;
        detailsPanelIsOpen = true;
        detailsPanel.SetActive(true);
        // The expand button is offered only for modelGroupId 2 when no pin is selected; in other
        // cases this method does not switch it on.
        if (modelGroupId == 2 && !pinSelected)
        {
            expandDetailsButton.SetActive(true);
        }
        // Hiding takes precedence. If all five sub-panels are inactive, the button is turned off
        // even after the check above enabled it. Example: group 2, no pin, all five texts "n/a"
        // turns it on, then off here. With a pin selected and some panel active, neither branch
        // runs and the button keeps its previous state.
        if (!originPanel.activeSelf && !insertionPanel.activeSelf && !innervationPanel.activeSelf && !bloodySupplyPanel.activeSelf && !actionPanel.activeSelf)
        {
            expandDetailsButton.SetActive(false);
        }
        else
        {
            if (modelGroupId == 2 && !pinSelected)
            {
                expandDetailsButton.SetActive(true);
            }
        }

    }



}
