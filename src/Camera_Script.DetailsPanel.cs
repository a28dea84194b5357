/*
 * Fills the details panel for the selected model or pin and then opens it, running as a Unity
 * coroutine. A row is read from the database for the current selection. The name comes from a
 * column picked by languageMain, and a second name shown under it comes from languageSecondary.
 * For muscle models, five more text sections are filled, and each is hidden when its value is
 * "n/a". After a 0.1 second pause the panel is marked open. The expand button is shown only for
 * model group 2 with no pin selected, and only when at least one section is visible.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;  //List
using UnityEngine.UI;

public partial class Camera_Script : MonoBehaviour {

/// <summary>
/// Must be started with StartCoroutine; calling it directly only builds the enumerator and none of
/// the body runs.
/// </summary>
public IEnumerator showDetailsPanel(string selectedObj) {

// Resets the panel and the muscle expansion state, so every call starts from a collapsed panel
// with no section galleries offered.
hideDetailsPanel();
musclesDetailsPanelIsOpen = false;
detailsOriginGalleryButton.SetActive(false);
detailsInsertionGalleryButton.SetActive(false);
detailsInnervationGalleryButton.SetActive(false);
detailsBloodSupplyGalleryButton.SetActive(false);
detailsActionGalleryButton.SetActive(false);
// Puts the expand button back to its closed look and text, since any earlier expansion was just
// reset above.
expandDetailsButton.GetComponent<Image>().sprite = Resources.Load("UI/UI Textures/FreccettaOpen",typeof(Sprite)) as Sprite;
expandDetailsButtonText.GetComponent<Text>().text = expandDetailsButtonOpenLocalText;



detailsNameGalleryButton.SetActive(false);
// The name gallery button is shown only when the gallery query returns at least one row; the pin
// branch below decides this again for pins.
ArrayList galleryNameArrayList = galleryReadDB("name");
if (galleryNameArrayList.Count > 0) {
	detailsNameGalleryButton.SetActive(true);
}


// All fields start as null and stay null if the query yields no rows, so the text boxes end up
// empty.
string name = null;
string name2 = null;
string origin = null;
string insertion = null;
string innervation = null;
string bloodSupply = null;
string action = null;


if (selectedObj == "model") {


hideDetailsPanel();
ArrayList detailsArrayList = null;
// Only the muscle table has origin, insertion, innervation, blood supply and action columns, so it
// uses its own query.
if (selectedModelTableName == "models_muscles") {
detailsArrayList = detailsMuscleReadDB();
} else {
detailsArrayList = detailsReadDB();
}
// Each row overwrites the previous values, so if several rows come back the last one is shown.
foreach (ArrayList line in detailsArrayList) {
		// Columns 0 to 9 hold one name per language; for example languageMain "de" reads column 3.
		// Columns 11 to 15 hold the muscle sections whatever the language.
		if (languageMain == "it") {
			name = ((string)(line[1]));
			if (selectedModelTableName == "models_muscles") {
				origin = ((string)(line[11]));
				insertion = ((string)(line[12]));
				innervation = ((string)(line[13]));
				bloodSupply = ((string)(line[14]));
				action = ((string)(line[15]));
			}
        } else if (languageMain == "fr") {
			name = ((string)(line[2]));
			if (selectedModelTableName == "models_muscles") {
				origin = ((string)(line[11]));
				insertion = ((string)(line[12]));
				innervation = ((string)(line[13]));
				bloodSupply = ((string)(line[14]));
				action = ((string)(line[15]));
			}
        } else if (languageMain == "de") {
			name = ((string)(line[3]));
			if (selectedModelTableName == "models_muscles") {
				origin = ((string)(line[11]));
				insertion = ((string)(line[12]));
				innervation = ((string)(line[13]));
				bloodSupply = ((string)(line[14]));
				action = ((string)(line[15]));
			}
        } else if (languageMain == "jp") {
			name = ((string)(line[4]));
			if (selectedModelTableName == "models_muscles") {
				origin = ((string)(line[11]));
				insertion = ((string)(line[12]));
				innervation = ((string)(line[13]));
				bloodSupply = ((string)(line[14]));
				action = ((string)(line[15]));
			}
        } else if (languageMain == "ko") {
			name = ((string)(line[5]));
			if (selectedModelTableName == "models_muscles") {
				origin = ((string)(line[11]));
				insertion = ((string)(line[12]));
				innervation = ((string)(line[13]));
				bloodSupply = ((string)(line[14]));
				action = ((string)(line[15]));
			}
        } else if (languageMain == "zh") {
			name = ((string)(line[6]));
			if (selectedModelTableName == "models_muscles") {
				origin = ((string)(line[11]));
				insertion = ((string)(line[12]));
				innervation = ((string)(line[13]));
				bloodSupply = ((string)(line[14]));
				action = ((string)(line[15]));
			}
        } else if (languageMain == "ru") {
			name = ((string)(line[7]));
			if (selectedModelTableName == "models_muscles") {
				origin = ((string)(line[11]));
				insertion = ((string)(line[12]));
				innervation = ((string)(line[13]));
				bloodSupply = ((string)(line[14]));
				action = ((string)(line[15]));
			}
        } else if (languageMain == "es") {
			name = ((string)(line[8]));
			if (selectedModelTableName == "models_muscles") {
				origin = ((string)(line[11]));
				insertion = ((string)(line[12]));
				innervation = ((string)(line[13]));
				bloodSupply = ((string)(line[14]));
				action = ((string)(line[15]));
			}
        } else if (languageMain == "pt") {
			name = ((string)(line[9]));
			if (selectedModelTableName == "models_muscles") {
				origin = ((string)(line[11]));
				insertion = ((string)(line[12]));
				innervation = ((string)(line[13]));
				bloodSupply = ((string)(line[14]));
				action = ((string)(line[15]));
			}
        } else {
			// Any languageMain not listed above, including "latin", falls back to column 0.
			name = ((string)(line[0]));
			if (selectedModelTableName == "models_muscles") {
				origin = ((string)(line[11]));
				insertion = ((string)(line[12]));
				innervation = ((string)(line[13]));
				bloodSupply = ((string)(line[14]));
				action = ((string)(line[15]));
			}
        }
}

detailNameText.text = name;
detailOriginText.text = origin;
detailInsertionText.text = insertion;
detailInnervationText.text = innervation;
detailBloodSupplyText.text = bloodSupply;
detailActionText.text = action;
// "n/a" marks a section that does not apply, and its whole sub-panel is hidden instead of showing
// the text.
if (origin == "n/a") {
	originPanel.SetActive(false);
} else {
	originPanel.SetActive(true);
}
if (insertion == "n/a") {
	insertionPanel.SetActive(false);
} else {
	insertionPanel.SetActive(true);
}
if (innervation == "n/a") {
	innervationPanel.SetActive(false);
} else {
	innervationPanel.SetActive(true);
}
if (bloodSupply == "n/a") {
	bloodySupplyPanel.SetActive(false);
} else {
	bloodySupplyPanel.SetActive(true);
}
if (action == "n/a") {
	actionPanel.SetActive(false);
} else {
	actionPanel.SetActive(true);
}


		
		// The second name is only worth showing when it differs from the main language; otherwise
		// its text object is hidden.
		if (languageSecondary != languageMain) {
foreach (ArrayList line in detailsArrayList) {
				
				if (languageSecondary == "it") {
					name2 = ((string)(line[1]));
        } else if (languageSecondary == "fr") {
					name2 = ((string)(line[2]));
        } else if (languageSecondary == "de") {
					name2 = ((string)(line[3]));
        } else if (languageSecondary == "jp") {
					name2 = ((string)(line[4]));
        } else if (languageSecondary == "ko") {
					name2 = ((string)(line[5]));
        } else if (languageSecondary == "zh") {
					name2 = ((string)(line[6]));
        } else if (languageSecondary == "ru") {
					name2 = ((string)(line[7]));
        } else if (languageSecondary == "es") {
					name2 = ((string)(line[8]));
        } else if (languageSecondary == "pt") {
					name2 = ((string)(line[9]));
        } else if (languageSecondary == "latin") {
					// Column 10 is reachable only as a secondary language; as a main language
					// "latin" falls back to column 0.
					name2 = ((string)(line[10]));
        } else {
					name2 = ((string)(line[0]));
        }
}
// If no rows came back, name2 is still null and the line is shown empty.
detailName2Text.SetActive(true);
detailName2Text.GetComponent<Text>().text = name2;
		} else {
			detailName2Text.SetActive(false);
		}

		} else if (selectedObj == "pin") {


// For pins, the name gallery depends on the pin gallery query, which replaces the result of the
// earlier name gallery check.
detailsNameGalleryButton.SetActive(false);
ArrayList galleryPinArrayList = galleryPinReadDB();
if (galleryPinArrayList.Count > 0) {
	detailsNameGalleryButton.SetActive(true);
}

hideDetailsPanel();
// Pins fill only the name; the five section texts and their sub-panels are left as they were.
ArrayList detailsPinArrayList = detailsPinReadDB();
foreach (ArrayList line in detailsPinArrayList) {
		if (languageMain == "it") {
			name = ((string)(line[1]));
        } else if (languageMain == "fr") {
			name = ((string)(line[2]));
        } else if (languageMain == "de") {
			name = ((string)(line[3]));
        } else if (languageMain == "jp") {
			name = ((string)(line[4]));
        } else if (languageMain == "ko") {
			name = ((string)(line[5]));
        } else if (languageMain == "zh") {
			name = ((string)(line[6]));
        } else if (languageMain == "ru") {
			name = ((string)(line[7]));
        } else if (languageMain == "es") {
			name = ((string)(line[8]));
        } else if (languageMain == "pt") {
			name = ((string)(line[9]));
        } else {
			name = ((string)(line[0]));
        }
}

detailNameText.text = name;





     	// Same secondary-name rule as for models, reading the pin rows.
     	if (languageSecondary != languageMain) {
foreach (ArrayList line in detailsPinArrayList) {
				
				if (languageSecondary == "it") {
					name2 = ((string)(line[1]));
        } else if (languageSecondary == "fr") {
					name2 = ((string)(line[2]));
        } else if (languageSecondary == "de") {
					name2 = ((string)(line[3]));
        } else if (languageSecondary == "jp") {
					name2 = ((string)(line[4]));
        } else if (languageSecondary == "ko") {
					name2 = ((string)(line[5]));
        } else if (languageSecondary == "zh") {
					name2 = ((string)(line[6]));
        } else if (languageSecondary == "ru") {
					name2 = ((string)(line[7]));
        } else if (languageSecondary == "es") {
					name2 = ((string)(line[8]));
        } else if (languageSecondary == "pt") {
					name2 = ((string)(line[9]));
        } else if (languageSecondary == "latin") {
					name2 = ((string)(line[10]));
        } else {
					name2 = ((string)(line[0]));
        }
}
detailName2Text.SetActive(true);
detailName2Text.GetComponent<Text>().text = name2;
		} else {
			detailName2Text.SetActive(false);
		}






		}



(detailsPanel.GetComponent<RectTransform>()).sizeDelta = new Vector2 (-500, 0);
            // The panel is given a width 500 units smaller than its anchors allow, then the
            // coroutine waits 0.1 seconds of scaled game time before opening it.
            yield return new WaitForSeconds(0.1f);
// Resetting the timer and raising the open flags before activation lets the opening start from
// time zero.
detailsPanelAniTime = 0;
openDetailsPanel = true;
detailsPanelIsOpen = true;
detailsPanel.SetActive(true);
// Expansion applies only to model group 2 when no pin is selected.
if (modelGroupId == 2 && !pinSelected) {
	expandDetailsButton.SetActive(true);
}

// With every section hidden there is nothing to expand, so this check overrides the one above;
// otherwise the group-2 rule is applied again.
if (!originPanel.activeSelf && !insertionPanel.activeSelf && !innervationPanel.activeSelf && !bloodySupplyPanel.activeSelf && !actionPanel.activeSelf) {
 expandDetailsButton.SetActive(false);	
} else if (modelGroupId == 2 && !pinSelected) {
	expandDetailsButton.SetActive(true);
}


}


}
