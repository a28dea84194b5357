/*
 * Per-frame camera follow-up work and the language panel controls for a partial camera class.
 * LateUpdate does nothing while suspended is set. Otherwise it rescales pins by their distance
 * from the camera, turns the pin discs toward the camera, steps a rotation of centerObj toward a
 * fixed view orientation, and steps the camera back to the framing point. Each animation clears
 * its own flag and timer when it ends. The language methods open and close a panel through
 * Animator states and showHideInterface, toggle the shared interactivity3d flag, and dim the ten
 * main-menu flag buttons and their labels.
 */
using Boo.Lang;
using System;
using UnityEngine;
using UnityEngine.UI;
public partial class Camera_Script : MonoBehaviour
{
	public virtual void LateUpdate()
	{
		if (!suspended)
		{
			// && binds tighter than ||, so updatePinScaling alone triggers a rescale even when
			// pins are hidden; otherwise pins must be visible and a rotation, zoom or pan must be
			// in progress.
			if (pinsVisible == true && (ObjRotation_Script.isRotating == true || isZooming == true || isPanning == true) || updatePinScaling == true)
			{
				for (int i = 0; i < pinsArray.Length; i++)
				{
					// Scale is distance divided by 22, clamped to [0.0001, 0.8]; a pin 11 units
					// away gets 0.5, and one 30 units away is capped at 0.8.
					pinScaler = Mathf.Clamp(Vector3.Distance(Camera.main.transform.position, pinsArray[i].transform.position) / 22, 0.0001f, 0.8f);
					pinsArray[i].transform.localScale = new Vector3(pinScaler, pinScaler, pinScaler);
				}
			}
			if (pinsVisible == true)
			{
				for (int j = 0; j < pinsDiscArray.Length; j++)
				{
					// Discs are re-aimed every frame while pins are visible, whether or not the
					// camera moved.
					pinsDiscArray[j].transform.LookAt(Camera.main.transform.position, Vector3.up);
				}
			}
			if (orthoViewAni == true)
			{
				// Each view block below overwrites the target, so if several view flags are set,
				// the last one checked wins (infView over all others).
				Quaternion quaternion = default(Quaternion);
				if (antView == true)
				{
					quaternion = Quaternion.Euler(0, 0, 0);
					// In these blocks xRotation receives the Y-axis angle and yRotation the X-axis
					// angle of the target.
					ObjRotation_Script.xRotation = 0;
					ObjRotation_Script.yRotation = 0;
				}
				if (posView == true)
				{
					quaternion = Quaternion.Euler(0, 180, 0);
					ObjRotation_Script.xRotation = 180;
					ObjRotation_Script.yRotation = 0;
				}
				if (latView == true)
				{
					quaternion = Quaternion.Euler(0, -90, 0);
					ObjRotation_Script.xRotation = -90;
					ObjRotation_Script.yRotation = 0;
				}
				if (medView == true)
				{
					quaternion = Quaternion.Euler(0, 90, 0);
					ObjRotation_Script.xRotation = 90;
					ObjRotation_Script.yRotation = 0;
				}
				if (supView == true)
				{
					quaternion = Quaternion.Euler(-90, 0, 0);
					ObjRotation_Script.xRotation = 0;
					ObjRotation_Script.yRotation = -90;
				}
				if (infView == true)
				{
					quaternion = Quaternion.Euler(90, 0, 0);
					ObjRotation_Script.xRotation = 0;
					ObjRotation_Script.yRotation = 90;
				}
				// The timer grows 0.8 per second, so SmoothStep reaches 1 after 1.25 s; because
				// Slerp starts from the current rotation each frame, the object closes in faster
				// than the eased value alone suggests.
				orthoViewTime += Time.deltaTime * 0.8f;
				centerObj.transform.rotation = Quaternion.Slerp(centerObj.transform.rotation, quaternion, Mathf.SmoothStep(0, 1, orthoViewTime));
				// Unity's Quaternion equality is tolerant (dot product close to 1), so this ends
				// the animation once the target is reached; the timer is reset for the next view
				// change.
				if (centerObj.transform.rotation == quaternion)
				{
					orthoViewAni = false;
					orthoViewTime = 0;
				}
			}
			if (framingItem == true)
			{
				// At 3 per second the move completes in about a third of a second; it lerps from
				// the fixed cameraStartPos, not from the current position.
				cameraMovTime += Time.deltaTime * 3;
				Camera.main.transform.position = Vector3.Lerp(cameraStartPos, new Vector3(0, 0, Camera_Script.cameraPosZ), Mathf.SmoothStep(0, 1, cameraMovTime));
				// The move ends when every coordinate, rounded to 2 decimals, matches the target;
				// for example x = 0.004 rounds to 0.
				if (System.Math.Round(Camera.main.transform.position.x, 2) == 0)
				{
					if (System.Math.Round(Camera.main.transform.position.y, 2) == 0)
					{
						if (System.Math.Round(Camera.main.transform.position.z, 2) == System.Math.Round(Camera_Script.cameraPosZ, 2))
						{
							framingItem = false;
							cameraMovTime = 0;
						}
					}
				}
			}
		}
	}
	public virtual void showLanguage()
	{
		deselectAll();
		languagePanel.SetActive(true);
		// 3D interaction stays off while the panel is open; closeLanguage turns it back on.
		Camera_Script.interactivity3d = false;
		languagePanel.GetComponent<Animator>().Play("FadeIn", -1, 0f);
		showHideInterface();
		hideInterfaceButton.GetComponent<Animator>().Play("HideInterfaceButtonHide", -1, 0f);
	}
	public virtual void closeLanguage()
	{
		// The panel object stays active here; only the FadeOut state is played.
		languagePanel.GetComponent<Animator>().Play("FadeOut", -1, 0f);
		showHideInterface();
		hideInterfaceButton.GetComponent<Animator>().Play("HideInterfaceButtonShow", -1, 0f);
		Camera_Script.interactivity3d = true;
	}
	/// <summary>
	/// Forwards the language code unchanged to changeLanguageMain.
	/// </summary>
	public virtual void changeLanguageMainLoading(string lang)
	{
		changeLanguageMain(lang);
	}
	public virtual void turnOffMainLanguageFlagButtons()
	{
		// Color is a struct, so each color is copied, its alpha set to 0.35, and the copy written
		// back; assigning .color.a directly would not compile.
		Color c = italianFlagMainLanguageButton.GetComponent<Image>().color;
		c.a = 0.35f;
		italianFlagMainLanguageButton.GetComponent<Image>().color = c;
		Color englishColor = englishFlagMainLanguageButton.GetComponent<Image>().color;
		englishColor.a = 0.35f;
		englishFlagMainLanguageButton.GetComponent<Image>().color = englishColor;
		Color frenchColor = frenchFlagMainLanguageButton.GetComponent<Image>().color;
		frenchColor.a = 0.35f;
		frenchFlagMainLanguageButton.GetComponent<Image>().color = frenchColor;
		Color germanColor = germanFlagMainLanguageButton.GetComponent<Image>().color;
		germanColor.a = 0.35f;
		germanFlagMainLanguageButton.GetComponent<Image>().color = germanColor;
		Color japaneseColor = japaneseFlagMainLanguageButton.GetComponent<Image>().color;
		japaneseColor.a = 0.35f;
		japaneseFlagMainLanguageButton.GetComponent<Image>().color = japaneseColor;
		Color koreanColor = koreanFlagMainLanguageButton.GetComponent<Image>().color;
		koreanColor.a = 0.35f;
		koreanFlagMainLanguageButton.GetComponent<Image>().color = koreanColor;
		Color chineseColor = chineseFlagMainLanguageButton.GetComponent<Image>().color;
		chineseColor.a = 0.35f;
		chineseFlagMainLanguageButton.GetComponent<Image>().color = chineseColor;
		Color russianColor = russianFlagMainLanguageButton.GetComponent<Image>().color;
		russianColor.a = 0.35f;
		russianFlagMainLanguageButton.GetComponent<Image>().color = russianColor;
		Color spanishColor = spanishFlagMainLanguageButton.GetComponent<Image>().color;
		spanishColor.a = 0.35f;
		spanishFlagMainLanguageButton.GetComponent<Image>().color = spanishColor;
		Color portugueseColor = portugueseFlagMainLanguageButton.GetComponent<Image>().color;
		portugueseColor.a = 0.35f;
		portugueseFlagMainLanguageButton.GetComponent<Image>().color = portugueseColor;
		// Labels are dimmed to alpha 0.43, slightly less transparent than the 0.35 used for the
		// flag images.
		Color c2 = englishFlagMainLanguageButtonText.GetComponent<Text>().color;
		c2.a = 0.43f;
		englishFlagMainLanguageButtonText.GetComponent<Text>().color = c2;
		Color c3 = italianFlagMainLanguageButtonText.GetComponent<Text>().color;
		c3.a = 0.43f;
		italianFlagMainLanguageButtonText.GetComponent<Text>().color = c3;
		Color c4 = frenchFlagMainLanguageButtonText.GetComponent<Text>().color;
		c4.a = 0.43f;
		frenchFlagMainLanguageButtonText.GetComponent<Text>().color = c4;
		Color c5 = germanFlagMainLanguageButtonText.GetComponent<Text>().color;
		c5.a = 0.43f;
		germanFlagMainLanguageButtonText.GetComponent<Text>().color = c5;
		Color c6 = japaneseFlagMainLanguageButtonText.GetComponent<Text>().color;
		c6.a = 0.43f;
		japaneseFlagMainLanguageButtonText.GetComponent<Text>().color = c6;
		Color c7 = koreanFlagMainLanguageButtonText.GetComponent<Text>().color;
		c7.a = 0.43f;
		koreanFlagMainLanguageButtonText.GetComponent<Text>().color = c7;
		Color c8 = chineseFlagMainLanguageButtonText.GetComponent<Text>().color;
		c8.a = 0.43f;
		chineseFlagMainLanguageButtonText.GetComponent<Text>().color = c8;
		Color c9 = russianFlagMainLanguageButtonText.GetComponent<Text>().color;
		c9.a = 0.43f;
		russianFlagMainLanguageButtonText.GetComponent<Text>().color = c9;
		Color c10 = spanishFlagMainLanguageButtonText.GetComponent<Text>().color;
		c10.a = 0.43f;
		spanishFlagMainLanguageButtonText.GetComponent<Text>().color = c10;
		Color c11 = portugueseFlagMainLanguageButtonText.GetComponent<Text>().color;
		c11.a = 0.43f;
		portugueseFlagMainLanguageButtonText.GetComponent<Text>().color = c11;
	}
}
