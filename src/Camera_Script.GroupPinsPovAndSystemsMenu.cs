using Mono.Data.Sqlite;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public partial class Camera_Script : MonoBehaviour
{
	/// <summary>
	/// groupName is expected to be one of "Bones", "Muscles", "Veins", "Arteries" or "Nerves". The
	/// On or Off state of that group's UI toggle decides whether the group's pins are enabled or
	/// hidden. The per-group enabled flags and IsOn flags are shared with the rest of the class and
	/// kept in step here.
	/// </summary>
	public virtual void showHideGroupPins(string groupName)
	{
		// Stays null unless groupName matches one of the five names above, so the toggle.isOn read
		// below depends on a matched name.
		Toggle toggle = null;

		if (groupName == "Bones")
			toggle = (Toggle)groupBonesPinsToggle.GetComponent(typeof(Toggle));
		else if (groupName == "Muscles")
			toggle = (Toggle)groupMusclesPinsToggle.GetComponent(typeof(Toggle));
		else if (groupName == "Veins")
			toggle = (Toggle)groupVeinsPinsToggle.GetComponent(typeof(Toggle));
		else if (groupName == "Arteries")
			toggle = (Toggle)groupArteriesPinsToggle.GetComponent(typeof(Toggle));
		else if (groupName == "Nerves")
			toggle = (Toggle)groupNervesPinsToggle.GetComponent(typeof(Toggle));

		//two state toggle button is On
		if (toggle.isOn == true)
		{
			// Each group sets two flags together: the group's enabled flag and the group's IsOn
			// flag that the pins button checks below.
			if (groupName == "Bones")
			{
				groupBonesPinsToggleEnabled = true;
				pinsBonesToggleIsOn = true;
			}
			else if (groupName == "Muscles")
			{
				groupMusclesPinsToggleEnabled = true;
				pinsMusclesToggleIsOn = true;
			}
			else if (groupName == "Nerves")
			{
				groupNervesPinsToggleEnabled = true;
				pinsNervesToggleIsOn = true;
			}
			else if (groupName == "Veins")
			{
				groupVeinsPinsToggleEnabled = true;
				pinsVeinsToggleIsOn = true;
			}
			else if (groupName == "Arteries")
			{
				groupArteriesPinsToggleEnabled = true;
				pinsArteriesToggleIsOn = true;
			}

			// pinsVisible is cleared and the button label set to the show text before showHidePins
			// runs, so that call always starts from the hidden state whatever was on screen
			// before.
			pinsVisible = false;
			pinsButton.GetComponentInChildren<Text>(true).text = pinsButtonTextShow;
			showHidePins();

			// This re-enables the pins button and its label button whenever at least one of the
			// five groups is on.
			if (pinsBonesToggleIsOn || pinsMusclesToggleIsOn || pinsNervesToggleIsOn || pinsVeinsToggleIsOn || pinsArteriesToggleIsOn)
			{
				pinsButton.GetComponent<Button>().interactable = true;
				pinsButtonText.GetComponent<Button>().interactable = true;
			}
		}
		else //two state toggle button is Off: show Pins
		{
			// Hiding a group deactivates every pin object and disables the collider on the disc at
			// the same index. This assumes each disc array has at least as many entries as its pin
			// array.
			if (groupName == "Bones")
			{
				for (int i = 0; i < (pinsBonesArray).Length; i++)
				{
					pinsBonesArray[i].SetActive(false);
					pinsBonesDiscArray[i].GetComponent<Collider>().enabled = false;
				}
				groupBonesPinsToggleEnabled = false;
				pinsBonesToggleIsOn = false;
			}
			else if (groupName == "Muscles")
			{
				for (int i = 0; i < (pinsMusclesArray).Length; i++)
				{
					pinsMusclesArray[i].SetActive(false);
					pinsMusclesDiscArray[i].GetComponent<Collider>().enabled = false;
				}
				groupMusclesPinsToggleEnabled = false;
				pinsMusclesToggleIsOn = false;
			}
			else if (groupName == "Nerves")
			{
				for (int i = 0; i < (pinsNervesArray).Length; i++)
				{
					pinsNervesArray[i].SetActive(false);
					pinsNervesDiscArray[i].GetComponent<Collider>().enabled = false;
				}
				groupNervesPinsToggleEnabled = false;
				pinsNervesToggleIsOn = false;
			}
			else if (groupName == "Veins")
			{
				for (int i = 0; i < (pinsVeinsArray).Length; i++)
				{
					pinsVeinsArray[i].SetActive(false);
					pinsVeinsDiscArray[i].GetComponent<Collider>().enabled = false;
				}
				groupVeinsPinsToggleEnabled = false;
				pinsVeinsToggleIsOn = false;
			}
			else if (groupName == "Arteries")
			{
				for (int i = 0; i < (pinsArteriesArray).Length; i++)
				{
					pinsArteriesArray[i].SetActive(false);
					pinsArteriesDiscArray[i].GetComponent<Collider>().enabled = false;
				}
				groupArteriesPinsToggleEnabled = false;
				pinsArteriesToggleIsOn = false;
			}
			// The pins button and its label are disabled only after the last of the five groups is
			// switched off. For example, turning off Bones while Veins is still on leaves them
			// interactable.
			if (!pinsBonesToggleIsOn && !pinsMusclesToggleIsOn && !pinsNervesToggleIsOn && !pinsVeinsToggleIsOn && !pinsArteriesToggleIsOn)
			{
				pinsButton.GetComponent<Button>().interactable = false;
				pinsButtonText.GetComponent<Button>().interactable = false;
			}
		}
	}


	/// <summary>
	/// Rebuilds the custom point-of-view buttons from povReadDB and marks the ortho button for the
	/// current view.
	/// </summary>
	public virtual void createPovButtons()
	{
		//disable all povButtons to not show not-enabled povButtons
		povPanel.SetActive(true);
		// The "All" button and all five custom slots start hidden, so any slot without a database
		// row stays invisible.
		povButtonAll.SetActive(false);
		povButton1.SetActive(false);
		povButton2.SetActive(false);
		povButton3.SetActive(false);
		povButton4.SetActive(false);
		povButton5.SetActive(false);

		//custom povs
		ArrayList list = povReadDB();
		// j counts rows read so far. Only rows 1 to 5 get a button, and any further rows are read
		// but ignored. With three rows, buttons 1 to 3 and "All" are shown, and buttons 4 and 5
		// stay hidden.
		int j = 0;
		if (list.Count > 0)
		{
			povButtonAll.SetActive(true);
			foreach (ArrayList povRow in list)
			{
				// Each row holds the id in column 0, English text in column 1 and translations in
				// columns 2 to 10.
				int id = Convert.ToInt32(povRow[0]);
				string tmpText = null;
				if (languageMain == "it")
				{
					tmpText = (string)povRow[2];
				}
				else if (languageMain == "fr")
				{
					tmpText = (string)povRow[3];
				}
				else if (languageMain == "de")
				{
					tmpText = (string)povRow[4];
				}
				else if (languageMain == "jp")
				{
					tmpText = (string)povRow[5];
				}
				else if (languageMain == "ko")
				{
					tmpText = (string)povRow[6];
				}
				else if (languageMain == "zh")
				{
					tmpText = (string)povRow[7];
				}
				else if (languageMain == "ru")
				{
					tmpText = (string)povRow[8];
				}
				else if (languageMain == "es")
				{
					tmpText = (string)povRow[9];
				}
				else if (languageMain == "pt")
				{
					tmpText = (string)povRow[10];
				}
				else
				{
					// Any languageMain value not listed above, including "en", falls back to
					// column 1.
					tmpText = (string)povRow[1];
				}
				//default version of English
				j++;
				if (j == 1)
				{
					povButton1.SetActive(true);
					// The icon is loaded from Resources by id, so id 7 loads "UI/Pov
					// Icons/pov_icon_7". The second argument to AddListenerPov is the row id, not
					// the slot number.
					povButton1.GetComponent<Image>().sprite = (Sprite)Resources.Load("UI/Pov Icons/pov_icon_" + id, typeof(Sprite));
					povButton1Text.GetComponent<Text>().text = tmpText;
					AddListenerPov(povButton1.GetComponent<Button>(), id, 1);
				}
				else if (j == 2)
				{
					povButton2.SetActive(true);
					povButton2.GetComponent<Image>().sprite = (Sprite)Resources.Load("UI/Pov Icons/pov_icon_" + id, typeof(Sprite));
					povButton2Text.GetComponent<Text>().text = tmpText;
					AddListenerPov(povButton2.GetComponent<Button>(), id, 2);
				}
				else if (j == 3)
				{
					povButton3.SetActive(true);
					povButton3.GetComponent<Image>().sprite = (Sprite)Resources.Load("UI/Pov Icons/pov_icon_" + id, typeof(Sprite));
					povButton3Text.GetComponent<Text>().text = tmpText;
					AddListenerPov(povButton3.GetComponent<Button>(), id, 3);
				}
				else if (j == 4)
				{
					povButton4.SetActive(true);
					povButton4.GetComponent<Image>().sprite = (Sprite)Resources.Load("UI/Pov Icons/pov_icon_" + id, typeof(Sprite));
					povButton4Text.GetComponent<Text>().text = tmpText;
					AddListenerPov(povButton4.GetComponent<Button>(), id, 4);
				}
				else if (j == 5)
				{
					povButton5.SetActive(true);
					povButton5.GetComponent<Image>().sprite = (Sprite)Resources.Load("UI/Pov Icons/pov_icon_" + id, typeof(Sprite));
					povButton5Text.GetComponent<Text>().text = tmpText;
					AddListenerPov(povButton5.GetComponent<Button>(), id, 5);
				}
			}
		}

		//enable default povButton for current camera	
		enableAllPovOrthoButtons();
		// Only the first true flag in the order ant, pos, lat, med, sup, inf is marked. That
		// button is made non-interactable and white, against the light grey set by
		// enableAllPovOrthoButtons just before.
		if (antView == true)
		{
			povAntButton.GetComponent<Button>().interactable = false;
			povAntButton.GetComponent<Image>().color = new Color(1, 1, 1);
			povAntButtonText.GetComponent<Text>().color = new Color(0.25f, 0.25f, 0.25f);
		}
		else if (posView == true)
		{
			povPosButton.GetComponent<Button>().interactable = false;
			povPosButton.GetComponent<Image>().color = new Color(1, 1, 1);
			povPosButton.GetComponentInChildren<Text>(true).color = new Color(0.25f, 0.25f, 0.25f);
		}
		else if (latView == true)
		{
			povLatButton.GetComponent<Button>().interactable = false;
			povLatButton.GetComponent<Image>().color = new Color(1, 1, 1);
			povLatButton.GetComponentInChildren<Text>(true).color = new Color(0.25f, 0.25f, 0.25f);
		}
		else if (medView == true)
		{
			povMedButton.GetComponent<Button>().interactable = false;
			povMedButton.GetComponent<Image>().color = new Color(1, 1, 1);
			povMedButton.GetComponentInChildren<Text>(true).color = new Color(0.25f, 0.25f, 0.25f);
		}
		else if (supView == true)
		{
			povSupButton.GetComponent<Button>().interactable = false;
			povSupButton.GetComponent<Image>().color = new Color(1, 1, 1);
			povSupButton.GetComponentInChildren<Text>(true).color = new Color(0.25f, 0.25f, 0.25f);
		}
		else if (infView == true)
		{
			povInfButton.GetComponent<Button>().interactable = false;
			povInfButton.GetComponent<Image>().color = new Color(1, 1, 1);
			povInfButton.GetComponentInChildren<Text>(true).color = new Color(0.25f, 0.25f, 0.25f);
		}
	}


	//povButtonN = buttonN for text color
	public virtual void AddListenerPov(Button button, int pov_n, int povButtonN)
	{
		// Old listeners are cleared because createPovButtons runs each time the panel opens.
		// Without this, each click would call FramePov once per earlier opening.
		button.onClick.RemoveAllListeners();
		button.onClick.AddListener(() =>
		{
			// The lambda captures the parameters, so each button keeps its own row id and slot
			// number.
			FramePov(pov_n, povButtonN);
		});
	}


	public virtual void showPovPanel()
	{
		// Layer -1 and normalized time 0 restart the "Pressed" clip from its first frame.
		povButton.GetComponent<Animator>().Play("Pressed", -1, 0f);
		//load db for custom povs
		createPovButtons();

		//if Tablet and Display<5.2, turn off UI Text for Row 2 - Fix Overlapping
		if (isTouchDevice == true && !(deviceSize >= 5.2f))
		{
			Component[] row2Texts = null;
			// The second row is found by its scene object name, so renaming "POV Row 2 Panel" in
			// the scene breaks this lookup.
			row2Texts = GameObject.Find("POV Row 2 Panel").GetComponentsInChildren(typeof(Text));
			foreach (Text tmpTextComp in row2Texts)
				((Text)tmpTextComp.GetComponent(typeof(Text))).enabled = false;  //Text Component
		}

		//povButtonAll is enabled = 2 rows of povButtons
		if (povButtonAll.activeSelf == true)
			povPanel.GetComponent<Animator>().Play("POVPanelShow2Rows", -1, 0f);
		else //povButtonAll is disabled = 1 row of povButtons
			povPanel.GetComponent<Animator>().Play("POVPanelShow1Row", -1, 0f);

		//hide interface if user chooses to...
		showHideInterface();
		// This plays the hide clip on the hide-interface button while the panel is open.
		// hidePovPanel plays the matching show clip.
		hideInterfaceButton.GetComponent<Animator>().Play("HideInterfaceButtonHide", -1, 0f);
	}


	/// <summary>
	/// The hide clip is chosen from povButtonAll's current state, so it matches the clip used at
	/// show time only if the custom buttons were not rebuilt in between.
	/// </summary>
	public virtual void hidePovPanel()
	{
		//povButtonAll is enabled = 2 rows of povButtons
		if (povButtonAll.activeSelf == true)
			povPanel.GetComponent<Animator>().Play("POVPanelHide2Rows", -1, 0f);
		else //povButtonAll is disabled = 1 row of povButtons
			povPanel.GetComponent<Animator>().Play("POVPanelHide1Row", -1, 0f);

		//hide interface if user chooses to...
		showHideInterface();
		hideInterfaceButton.GetComponent<Animator>().Play("HideInterfaceButtonShow", -1, 0f);
	}


	public virtual void enableAllPovButtons()
	{
		// The "All" button is reset to white with fixed semi-transparent dark text.
		povButtonAll.GetComponent<Button>().interactable = true;
		povButtonAll.GetComponent<Image>().color = new Color(1, 1, 1);
		povButtonAllText.GetComponent<Text>().color = new Color(0.2f, 0.2f, 0.2f, 0.59f);
		// Custom buttons return to a 0.74 grey image. Only the text alpha is set to 0.59, so each
		// label keeps its own RGB colour.
		povButton1.GetComponent<Button>().interactable = true;
		povButton1.GetComponent<Image>().color = new Color(0.74f, 0.74f, 0.74f);
		float tmpOpacityText = 0.59f;
		Color tmpTextColor = povButton1Text.GetComponent<Text>().color;
		tmpTextColor.a = tmpOpacityText;
		povButton1Text.GetComponent<Text>().color = tmpTextColor;
		povButton2.GetComponent<Button>().interactable = true;
		povButton2.GetComponent<Image>().color = new Color(0.74f, 0.74f, 0.74f);
		tmpTextColor = povButton2Text.GetComponent<Text>().color;
		tmpTextColor.a = tmpOpacityText;
		povButton2Text.GetComponent<Text>().color = tmpTextColor;
		povButton3.GetComponent<Button>().interactable = true;
		povButton3.GetComponent<Image>().color = new Color(0.74f, 0.74f, 0.74f);
		tmpTextColor = povButton3Text.GetComponent<Text>().color;
		tmpTextColor.a = tmpOpacityText;
		povButton3Text.GetComponent<Text>().color = tmpTextColor;
		povButton4.GetComponent<Button>().interactable = true;
		povButton4.GetComponent<Image>().color = new Color(0.74f, 0.74f, 0.74f);
		tmpTextColor = povButton4Text.GetComponent<Text>().color;
		tmpTextColor.a = tmpOpacityText;
		povButton4Text.GetComponent<Text>().color = tmpTextColor;
		povButton5.GetComponent<Button>().interactable = true;
		povButton5.GetComponent<Image>().color = new Color(0.74f, 0.74f, 0.74f);
		tmpTextColor = povButton5Text.GetComponent<Text>().color;
		tmpTextColor.a = tmpOpacityText;
		povButton5Text.GetComponent<Text>().color = tmpTextColor;
	}


	/// <summary>
	/// All six ortho buttons are made clickable, with a 0.84 grey image and dark text.
	/// createPovButtons then highlights the current view's button.
	/// </summary>
	public virtual void enableAllPovOrthoButtons()
	{
		povAntButton.GetComponent<Button>().interactable = true;
		povAntButton.GetComponent<Image>().color = new Color(0.84f, 0.84f, 0.84f);
		povAntButtonText.GetComponent<Text>().color = new Color(0.25f, 0.25f, 0.25f);
		povPosButton.GetComponent<Button>().interactable = true;
		povPosButton.GetComponent<Image>().color = new Color(0.84f, 0.84f, 0.84f);
		povPosButtonText.GetComponent<Text>().color = new Color(0.25f, 0.25f, 0.25f);
		povLatButton.GetComponent<Button>().interactable = true;
		povLatButton.GetComponent<Image>().color = new Color(0.84f, 0.84f, 0.84f);
		povLatButtonText.GetComponent<Text>().color = new Color(0.25f, 0.25f, 0.25f);
		povMedButton.GetComponent<Button>().interactable = true;
		povMedButton.GetComponent<Image>().color = new Color(0.84f, 0.84f, 0.84f);
		povMedButtonText.GetComponent<Text>().color = new Color(0.25f, 0.25f, 0.25f);
		povSupButton.GetComponent<Button>().interactable = true;
		povSupButton.GetComponent<Image>().color = new Color(0.84f, 0.84f, 0.84f);
		povSupButtonText.GetComponent<Text>().color = new Color(0.25f, 0.25f, 0.25f);
		povInfButton.GetComponent<Button>().interactable = true;
		povInfButton.GetComponent<Image>().color = new Color(0.84f, 0.84f, 0.84f);
		povInfButtonText.GetComponent<Text>().color = new Color(0.25f, 0.25f, 0.25f);
	}


	//open Menu for Anatomical Systems
	public virtual void showMenuSystems()
	{
		// The selection is cleared before the menu swap.
		deselectAll();

		//enable (solo mode), back to full view
		if (itemSolo == true)
			back();

		//show menu Systems, hide menu 3D
		menuSystems.SetActive(true);
		// centerObj is hidden while the systems menu is open, and closeMenuSystems turns it back
		// on.
		menu3D.SetActive(false);
		centerObj.SetActive(false);
		menuSystemsVisible = true;
		menu3DVisible = false;

		//if regionId == 0, default active Button
		if (regionId == 0)
			chooseRegion(1);
		else
			chooseRegion(regionId);
	}


	/// <summary>
	/// Reverses showMenuSystems: it hides the systems menu, shows the 3D menu and restores
	/// centerObj after showMenu3D has run.
	/// </summary>
	public virtual void closeMenuSystems()
	{
		hideMenuSystems();

		showMenu3D();

		centerObj.SetActive(true);
	}
}
