/*
 * Runs the help, share, info, settings and store panels, the share and support links, the
 * background colour choice, touch drag speed and camera framing on named viewpoint objects. The
 * share, info and settings panels follow one pattern: opening activates the panel, clears the
 * static interactivity3d flag, plays FadeIn and calls showHideInterface. Closing plays FadeOut,
 * calls showHideInterface again and sets the flag back. FramePov must fill the bounding-box fields
 * before frameItemCamera reads them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class Camera_Script : MonoBehaviour
{
	
	public virtual void showHelp()
	{		
		if (this.isTouchDevice)
		{
			if (this.isTouchDevice != true)
			{
				return;
			}
			// On touch devices the help opens only on the frame where the first touch ends, not
			// while the finger is still down.
			if (Input.GetTouch(0).phase != TouchPhase.Ended)
			{
				return;
			}
		}
		// Only acts when help is hidden, so calling it again while the panel is up changes
		// nothing.
		if (!this.helpPanel.activeSelf)
		{
			this.deselectAll();
			this.helpButton.GetComponent<Button>().interactable = false;
			this.helpPanel.SetActive(true);
			this.helpVisible = true;
			this.helpPanel.GetComponent<Animator>().Play("FadeIn", -1, 0f);
			// Stored in PlayerPrefs as well as the field, so the pressed state survives an app
			// restart.
			this.helpButtonPressed = 1;
			PlayerPrefs.SetInt("helpButtonPressedPref", 1);
			// Snaps the help button animation to its first frame and freezes it there with speed
			// 0.
			this.helpButton.GetComponent<Animator>().Play("StartPosition", -1, 0f);
			this.helpButton.GetComponent<Animator>().speed = 0f;
			this.centerObj.SetActive(false);
			// Each help label for a muscle-layer button gets alpha 0 when that button is inactive
			// and alpha 1 when it is active, so help text shows only beside buttons on screen.
			// Only alpha is changed; the label's RGB stays as it was.
			if (!this.musclesLayerMoreButton.activeSelf)
			{
				Color textColor = this.helpLayerMoreButtonText.GetComponent<Text>().color;
				textColor.a = 0f;
				this.helpLayerMoreButtonText.GetComponent<Text>().color = textColor;
			}
			else
			{
				Color textColor = this.helpLayerMoreButtonText.GetComponent<Text>().color;
				textColor.a = 1f;
				this.helpLayerMoreButtonText.GetComponent<Text>().color = textColor;
			}
			if (!this.musclesLayersModeButton.activeSelf)
			{
				Color textColor = this.helpLayerModeButtonText.GetComponent<Text>().color;
				textColor.a = 0f;
				this.helpLayerModeButtonText.GetComponent<Text>().color = textColor;
			}
			else
			{
				Color textColor = this.helpLayerModeButtonText.GetComponent<Text>().color;
				textColor.a = 1f;
				this.helpLayerModeButtonText.GetComponent<Text>().color = textColor;
			}
			if (!this.musclesLayerLessButton.activeSelf)
			{
				Color textColor = this.helpLayerLessButtonText.GetComponent<Text>().color;
				textColor.a = 0f;
				this.helpLayerLessButtonText.GetComponent<Text>().color = textColor;
			}
			else
			{
				Color textColor = this.helpLayerLessButtonText.GetComponent<Text>().color;
				textColor.a = 1f;
				this.helpLayerLessButtonText.GetComponent<Text>().color = textColor;
			}
		}
	}
	
	public virtual void closeHelp()
	{
		// Hides the panel at once with no fade and reverses the interactable, visibility and
		// centre-object changes made by showHelp.
		if (this.helpPanel.activeSelf == true)
		{
			this.helpButton.GetComponent<Button>().interactable = true;
			this.helpVisible = false;
			this.helpPanel.SetActive(false);
			this.centerObj.SetActive(true);
		}
	}
	
	public virtual void showShare()
	{
		this.sharePanel.SetActive(true);
		// interactivity3d is static, so clearing it affects every Camera_Script instance, not just
		// this one.
		Camera_Script.interactivity3d = false;
		this.sharePanel.GetComponent<Animator>().Play("FadeIn", -1, 0f);
		this.showHideInterface();
		this.hideInterfaceButton.GetComponent<Animator>().Play("HideInterfaceButtonHide", -1, 0f);
	}
	
	public virtual void shareWebsiteOnFacebook()
	{
		Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=" + Uri.EscapeUriString("www.publisher.example"));
	}
	
	public virtual void shareWebsiteOnTwitter()
	{
		Application.OpenURL("http://twitter.com/home?status=" + Uri.EscapeUriString("www.publisher.example"));
	}
	
	public virtual void shareEmail()
	{
		string recipient = string.Empty;
		string subject = WWW.EscapeURL(this.shareEmailSubjectText).Replace("+", "%20");
		string body = WWW.EscapeURL(this.shareEmailBodyText).Replace("+", "%20");
		// The recipient is empty, so the user picks the address in their mail app.
		Application.OpenURL("mailto:" + recipient + "?subject=" + subject + "&body=" + body);
	}
	
	public virtual void shareRateThisApp()
	{
		// The market: scheme opens only where a handler for it is installed, such as the Android
		// store app.
		Application.OpenURL("market://details?id=com.publisher.MuscularSystemLite");
	}
	
	public virtual void closeShare()
	{
		// The panel is faded out but not deactivated, so its GameObject stays active after
		// closing.
		this.sharePanel.GetComponent<Animator>().Play("FadeOut", -1, 0f);
		this.showHideInterface();
		this.hideInterfaceButton.GetComponent<Animator>().Play("HideInterfaceButtonShow", -1, 0f);
		Camera_Script.interactivity3d = true;
	}
	
	public virtual void showInfo()
	{
		this.infoPanel.SetActive(true);
		Camera_Script.interactivity3d = false;
		this.infoPanel.GetComponent<Animator>().Play("FadeIn", -1, 0f);
		this.showHideInterface();
		this.hideInterfaceButton.GetComponent<Animator>().Play("HideInterfaceButtonHide", -1, 0f);
	}
	
	public virtual void closeInfo()
	{
		this.infoPanel.GetComponent<Animator>().Play("FadeOut", -1, 0f);
		this.showHideInterface();
		this.hideInterfaceButton.GetComponent<Animator>().Play("HideInterfaceButtonShow", -1, 0f);
		Camera_Script.interactivity3d = true;
	}	
	public virtual void supportEmail()
	{
		string bodyText = null;
		// The four leading newlines leave room for the user's message above a delimited block with
		// the app name, version type, OS, version number and device model.
		bodyText = "\n\n\n\n//////////\n" + this.appShortName + " " + this.appVersionType + " - " + SystemInfo.operatingSystem + "\nVersion: " + this.appVersionNumber + "\n" + SystemInfo.deviceModel + "\n//////////";
		string recipient = "support@publisher.example";
		string subject = string.Empty;
		// Escaped the same way as in shareEmail, so newlines and spaces survive the mailto link.
		string body = WWW.EscapeURL(bodyText).Replace("+", "%20");
		Application.OpenURL("mailto:" + recipient + "?subject=" + subject + "&body=" + body);
	}
	
	public virtual void openWebsite()
	{
		Application.OpenURL("http://www.publisher.example/");
	}
	
	public virtual void openFacebookPage()
	{
		Application.OpenURL("http://www.facebook.com/pages/Publisher-Page/000000000000000");
	}
	
	public virtual void openYoutubeChannel()
	{
		Application.OpenURL("http://www.youtube.com/channel/PUBLISHER_CHANNEL_ID");
	}
	
	public virtual void showSettings()
	{
		this.settingsPanel.SetActive(true);
		Camera_Script.interactivity3d = false;
		this.settingsPanel.GetComponent<Animator>().Play("FadeIn", -1, 0f);
		this.showHideInterface();
		this.hideInterfaceButton.GetComponent<Animator>().Play("HideInterfaceButtonHide", -1, 0f);
	}
	
	public virtual void chooseBackgroundColor(int color)
	{
		this.backgroundColor = color;
		// All three swatches are first reset to their unselected sprites, so after a valid choice
		// only one shows its _ON sprite.
		this.backgroundColor1Button.GetComponent<Image>().sprite = (UnityEngine.Resources.Load("UI/UI Textures/Color_Grey", typeof(Sprite)) as Sprite);
		this.backgroundColor2Button.GetComponent<Image>().sprite = (UnityEngine.Resources.Load("UI/UI Textures/Color_Black", typeof(Sprite)) as Sprite);
		this.backgroundColor3Button.GetComponent<Image>().sprite = (UnityEngine.Resources.Load("UI/UI Textures/Color_LightBlue", typeof(Sprite)) as Sprite);
		// Only values 1 to 3 change anything. Any other value is still stored in backgroundColor,
		// but it leaves the camera, side panels and preference untouched and no swatch
		// highlighted. For example, 2 sets a black camera background, the black edge sprites,
		// preference 2 and the black swatch's _ON sprite.
		if (this.backgroundColor == 1)
		{
			Camera.main.backgroundColor = new Color(0.25f, 0.25f, 0.25f);
			this.leftBackgroundPanel.GetComponent<Image>().sprite = (UnityEngine.Resources.Load("UI/UI Textures/BordoSfuma_SX", typeof(Sprite)) as Sprite);
			this.rightBackgroundPanel.GetComponent<Image>().sprite = (UnityEngine.Resources.Load("UI/UI Textures/BordoSfuma_DX", typeof(Sprite)) as Sprite);
			PlayerPrefs.SetInt("backgroundColorPref", 1);
			this.backgroundColor1Button.GetComponent<Image>().sprite = (UnityEngine.Resources.Load("UI/UI Textures/Color_Grey_ON", typeof(Sprite)) as Sprite);
		}
		else if (this.backgroundColor == 2)
		{
			Camera.main.backgroundColor = new Color(0f, 0f, 0f);
			this.leftBackgroundPanel.GetComponent<Image>().sprite = (UnityEngine.Resources.Load("UI/UI Textures/BordoSfuma_Nero_SX", typeof(Sprite)) as Sprite);
			this.rightBackgroundPanel.GetComponent<Image>().sprite = (UnityEngine.Resources.Load("UI/UI Textures/BordoSfuma_Nero_DX", typeof(Sprite)) as Sprite);
			PlayerPrefs.SetInt("backgroundColorPref", 2);
			this.backgroundColor2Button.GetComponent<Image>().sprite = (UnityEngine.Resources.Load("UI/UI Textures/Color_Black_ON", typeof(Sprite)) as Sprite);
		}
		else if (this.backgroundColor == 3)
		{
			Camera.main.backgroundColor = new Color(0.64f, 0.73f, 0.81f);
			this.leftBackgroundPanel.GetComponent<Image>().sprite = (UnityEngine.Resources.Load("UI/UI Textures/BordoSfuma_Azzurro_SX", typeof(Sprite)) as Sprite);
			this.rightBackgroundPanel.GetComponent<Image>().sprite = (UnityEngine.Resources.Load("UI/UI Textures/BordoSfuma_Azzurro_DX", typeof(Sprite)) as Sprite);
			PlayerPrefs.SetInt("backgroundColorPref", 3);
			this.backgroundColor3Button.GetComponent<Image>().sprite = (UnityEngine.Resources.Load("UI/UI Textures/Color_LightBlue_ON", typeof(Sprite)) as Sprite);
		}
	}
	
	public virtual void closeSettings()
	{
		this.settingsPanel.GetComponent<Animator>().Play("FadeOut", -1, 0f);
		this.showHideInterface();
		this.hideInterfaceButton.GetComponent<Animator>().Play("HideInterfaceButtonShow", -1, 0f);
		Camera_Script.interactivity3d = true;
	}
	
	public virtual void showStore()
	{
		// Unlike the other panels, the store toggles instantly, with no animation and no
		// showHideInterface call.
		this.storePanel.SetActive(true);
		Camera_Script.interactivity3d = false;
	}
	
	public virtual void closeStore()
	{
		Camera_Script.interactivity3d = true;
		this.storePanel.SetActive(false);
	}
	
	public virtual void DragSpeedTouch()
	{
		float speed = default(float);
		// A dpi of 0 makes every formula below give 0.
		float dpi = Screen.dpi * 1f;
		float width = ((float)Screen.width) * 1f;
		float height = ((float)Screen.height) * 1f;
		// Speed is sqrt(dpi) / sqrt(shorter side) / a platform divisor: 2500 on iPhone, 800 on
		// Android. Other platforms keep speed 0. On a square screen neither branch runs, so speed
		// is also 0.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if (width < height)
			{
				speed = Mathf.Sqrt(dpi) / Mathf.Sqrt(width) / 2500f;
			}
			else if (width > height)
			{
				speed = Mathf.Sqrt(dpi) / Mathf.Sqrt(height) / 2500f;
			}
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			if (width < height)
			{
				speed = Mathf.Sqrt(dpi) / Mathf.Sqrt(width) / 800f;
			}
			else if (width > height)
			{
				speed = Mathf.Sqrt(dpi) / Mathf.Sqrt(height) / 800f;
			}
		}
		Debug.Log("Screen.width: " + Screen.width);
		// Portrait uses the base speed and landscape scales it by the aspect ratio. On a square
		// screen dragSpeedTouch keeps its previous value. For example, Android at 400 dpi:
		// 1080x1920 gives 20/32.86/800 ≈ 0.00076, and 1920x1080 gives that times 1.778 ≈ 0.00135.
		if (Screen.width < Screen.height)
		{
			this.dragSpeedTouch = speed;
		}
		else if (Screen.width > Screen.height)
		{
			this.dragSpeedTouch = ((Screen.width * 1f) / (((float)Screen.height) * 1f)) * speed;
		}
	}
	
	public virtual void FramePov(int pov_n, int povButtonN)
	{
		Debug.Log("pov_n: " + pov_n);
		// Expects an object named "Pov_" plus the number with a Renderer. pov_n and povButtonN are
		// independent, so the caller must keep them matched.
		GameObject povObject = GameObject.Find("Pov_" + pov_n);
		// The current camera position is saved as the start point before framing.
		this.cameraStartPos = Camera.main.transform.position;
		// The six bounds fields must be set before frameItemCamera runs, since it is the next call
		// and works from these fields.
		this.maxBoundingBoxX = povObject.GetComponent<Renderer>().bounds.max.x;
		this.minBoundingBoxX = povObject.GetComponent<Renderer>().bounds.min.x;
		this.maxBoundingBoxY = povObject.GetComponent<Renderer>().bounds.max.y;
		this.minBoundingBoxY = povObject.GetComponent<Renderer>().bounds.min.y;
		this.maxBoundingBoxZ = povObject.GetComponent<Renderer>().bounds.max.z;
		this.minBoundingBoxZ = povObject.GetComponent<Renderer>().bounds.min.z;
		this.frameItemCamera();
		// All viewpoint buttons are re-enabled first, so only the chosen one ends up disabled. A
		// povButtonN outside 1 to 5 leaves every button enabled.
		this.enableAllPovButtons();
		if (povButtonN == 1)
		{
			// The selected button is made non-interactive, tinted plain white and given a fully
			// opaque label, which marks the active viewpoint.
			this.povButton1.GetComponent<Button>().interactable = false;
			this.povButton1.GetComponent<Image>().color = new Color(1f, 1f, 1f);
			Color textColor = this.povButton1Text.GetComponent<Text>().color;
			textColor.a = 1f;
			this.povButton1Text.GetComponent<Text>().color = textColor;
		}
		else if (povButtonN == 2)
		{
			this.povButton2.GetComponent<Button>().interactable = false;
			this.povButton2.GetComponent<Image>().color = new Color(1f, 1f, 1f);
			Color textColor = this.povButton2Text.GetComponent<Text>().color;
			textColor.a = 1f;
			this.povButton2Text.GetComponent<Text>().color = textColor;
		}
		else if (povButtonN == 3)
		{
			this.povButton3.GetComponent<Button>().interactable = false;
			this.povButton3.GetComponent<Image>().color = new Color(1f, 1f, 1f);
			Color textColor = this.povButton3Text.GetComponent<Text>().color;
			textColor.a = 1f;
			this.povButton3Text.GetComponent<Text>().color = textColor;
		}
		else if (povButtonN == 4)
		{
			this.povButton4.GetComponent<Button>().interactable = false;
			this.povButton4.GetComponent<Image>().color = new Color(1f, 1f, 1f);
			Color textColor = this.povButton4Text.GetComponent<Text>().color;
			textColor.a = 1f;
			this.povButton4Text.GetComponent<Text>().color = textColor;
		}
		else if (povButtonN == 5)
		{
			this.povButton5.GetComponent<Button>().interactable = false;
			this.povButton5.GetComponent<Image>().color = new Color(1f, 1f, 1f);
			Color textColor = this.povButton5Text.GetComponent<Text>().color;
			textColor.a = 1f;
			this.povButton5Text.GetComponent<Text>().color = textColor;
		}
	}
}
