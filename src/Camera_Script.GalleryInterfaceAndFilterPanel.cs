/*
 * Runs part of the scene's overlay UI: it collapses the details panel, flips the muscles details
 * panel between opening and closing, shows a gallery image over the 3D view and closes it, slides
 * the side button panels out and back, and opens or closes the filter groups panel. The methods
 * share the interactivity3d and interfaceHidden flags. Opening the gallery or the filter panel
 * clears interactivity3d, and closing it sets the flag again. showGallery reads rows from
 * galleryReadDB or galleryPinReadDB, picks a label column for the current language and passes the
 * first row to showGalleryImg.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public partial class Camera_Script : MonoBehaviour
{
		/// <summary>
		/// Does nothing unless the details panel is open. Otherwise it hides the panel and its
		/// expand button and parks the button at y = -25 times the canvas scale factor (a scale
		/// factor of 2 gives -50). It then zeroes the animation time and both flags, so the next
		/// open starts fresh.
		/// </summary>
		public virtual void hideDetailsPanel()
		{
				if (detailsPanelIsOpen == true) {
					detailsPanel.SetActive(false);
					expandDetailsButton.SetActive(false);
					((RectTransform)(expandDetailsButton.GetComponent(typeof(RectTransform)))).anchoredPosition = new Vector2(0, -25 * menuSystemsCanvas.scaleFactor);
					detailsPanelAniTime = 0;
					openDetailsPanel = false;
					detailsPanelIsOpen = false;
				}
		}
		/// <summary>
		/// Toggles the open state. Both branches reset musclesDetailsPanelAniTime to 0 and set
		/// exactly one of the open and close flags. They also swap the expand button's arrow sprite
		/// and localized caption, and the sprite is reloaded through Resources.Load on each call.
		/// </summary>
		public virtual void showHideMusclesDetailsPanel()
		{
				if (musclesDetailsPanelIsOpen == true) {
					musclesDetailsPanelAniTime = 0;
					openMusclesDetailsPanel = false;
					closeMusclesDetailsPanel = true;
					musclesDetailsPanelIsOpen = false;
					((Image)(expandDetailsButton.GetComponent(typeof(Image)))).sprite = Resources.Load("UI/UI Textures/FreccettaOpen", typeof(Sprite)) as Sprite;
					((Text)(expandDetailsButtonText.GetComponent(typeof(Text)))).text = expandDetailsButtonOpenLocalText;
				}
				else {
					musclesDetailsPanelAniTime = 0;
					closeMusclesDetailsPanel = false;
					openMusclesDetailsPanel = true;
					musclesDetailsPanelIsOpen = true;
					((Image)(expandDetailsButton.GetComponent(typeof(Image)))).sprite = Resources.Load("UI/UI Textures/FreccettaClose", typeof(Sprite)) as Sprite;
					((Text)(expandDetailsButtonText.GetComponent(typeof(Text)))).text = expandDetailsButtonCloseLocalText;
				}
		}
		public virtual void showGallery(string type)
		{
				// One of itemSelected or pinSelected must be true, and itemSelected takes priority
				// when both are set.
				ArrayList galleryList = null;
				if (itemSelected == true)
					galleryList = galleryReadDB(type);
				else if (pinSelected == true)
					galleryList = galleryPinReadDB();
				ArrayList galleryId = new ArrayList();
				ArrayList galleryLabel = new ArrayList();
				// In each row, column 0 is the id, column 1 the default label and columns 2 to 10
				// the localized labels. For example, "de" reads column 4, while an unmatched code
				// such as "en" falls back to column 1.
				foreach (ArrayList item in galleryList)
				{
					int galleryIdTmp = (System.Int32)(item[0]);
					string galleryLabelTmp = null;
					if (languageSecondary == "it")
						galleryLabelTmp = (System.String)(item[2]);
					else if (languageSecondary == "fr")
						galleryLabelTmp = (System.String)(item[3]);
					else if (languageSecondary == "de")
						galleryLabelTmp = (System.String)(item[4]);
					else if (languageSecondary == "jp")
						galleryLabelTmp = (System.String)(item[5]);
					else if (languageSecondary == "ko")
						galleryLabelTmp = (System.String)(item[6]);
					else if (languageSecondary == "zh")
						galleryLabelTmp = (System.String)(item[7]);
					else if (languageSecondary == "ru")
						galleryLabelTmp = (System.String)(item[8]);
					else if (languageSecondary == "es")
						galleryLabelTmp = (System.String)(item[9]);
					else if (languageSecondary == "pt")
						galleryLabelTmp = (System.String)(item[10]);
					else
						galleryLabelTmp = (System.String)(item[1]);
					galleryId.Add(galleryIdTmp);
					galleryLabel.Add(galleryLabelTmp);
				}
				// Only the first row is displayed. An empty result makes galleryId[0] throw
				// ArgumentOutOfRangeException.
				showGalleryImg(((System.Int32)(galleryId[0])), ((System.String)(galleryLabel[0])));
		}
		/// <summary>
		/// Builds the resource name from the selection kind and the id. For example, id 12 with an
		/// item selected loads "Gallery/gallery_img_12", and with a pin selected it loads
		/// "Gallery/gallery_pin_img_12".
		/// </summary>
		public virtual void showGalleryImg(int galleryImgId, string galleryImgLabel)
		{
				string galleryImgName = null;
				if (itemSelected == true)
					galleryImgName = "gallery_img_" + galleryImgId;
				else if (pinSelected == true)
					galleryImgName = "gallery_pin_img_" + galleryImgId;
				galleryCanvas.SetActive(true);
				detailGalleryPanel.SetActive(true);
				// Hides the 3D menu and stops 3D interaction while the image covers the view.
				// closeGalleryImg reverses both.
				menu3D.SetActive(false);
				interactivity3d = false;
				Texture galleryTexture = (Texture)(Resources.Load("Gallery/"+galleryImgName, typeof(Texture)));
				// This is Unity's implicit null check on the loaded asset. If the texture is
				// missing, an error is logged, the RawImage keeps its current texture and the
				// label is still updated.
				if (galleryTexture)
					((RawImage)(detailGalleryImg.GetComponent(typeof(RawImage)))).texture = galleryTexture;
				else
					Debug.LogError("Image not found",this);
				detailGalleryImgLabel.text = galleryImgLabel;
		}
		/// <summary>
		/// The texture reference is cleared before UnloadUnusedAssets, because an asset that is
		/// still referenced by the RawImage would not be released.
		/// </summary>
		public virtual void closeGalleryImg()
		{
				galleryCanvas.SetActive(false);
				detailGalleryPanel.SetActive(false);
				showMenu3D();
				interactivity3d = true;
				((RawImage)(detailGalleryImg.GetComponent(typeof(RawImage)))).texture = null;
				Resources.UnloadUnusedAssets();
		}
		public virtual void showHideInterface()
		{
				// Passing layer -1 and normalized time 0 to Play restarts each animation from its
				// beginning, even if a previous one is still playing. interfaceHidden records
				// which direction to play next.
				if (!interfaceHidden) {
					((Animator)(hideInterfaceButton.GetComponent(typeof(Animator)))).Play("HideInterfaceButtonRotationAntiorario", -1, 0);
					((Animator)(leftBackgroundPanel.GetComponent(typeof(Animator)))).Play("LeftButtonsHide", -1, 0);
					((Animator)(rightBackgroundPanel.GetComponent(typeof(Animator)))).Play("RightButtonsHide", -1, 0);
					interfaceHidden = true;
				}
				else {
					((Animator)(hideInterfaceButton.GetComponent(typeof(Animator)))).Play("HideInterfaceButtonRotationOrario", -1, 0);
					((Animator)(leftBackgroundPanel.GetComponent(typeof(Animator)))).Play("LeftButtonsShow", -1, 0);
					((Animator)(rightBackgroundPanel.GetComponent(typeof(Animator)))).Play("RightButtonsShow", -1, 0);
					interfaceHidden = false;
				}
		}
		/// <summary>
		/// Puts the side buttons into their hidden state unconditionally instead of toggling. It
		/// also plays the button's own hide clip, disables 3D interaction and clears the current
		/// selection before the panel fades in.
		/// </summary>
		public virtual void showFilterGroups()
		{
				filterGroupsContainerPanel.SetActive(true);
				interfaceHidden = true;
				((Animator)(hideInterfaceButton.GetComponent(typeof(Animator)))).Play("HideInterfaceButtonHide", -1, 0);
				((Animator)(leftBackgroundPanel.GetComponent(typeof(Animator)))).Play("LeftButtonsHide", -1, 0);
				((Animator)(rightBackgroundPanel.GetComponent(typeof(Animator)))).Play("RightButtonsHide", -1, 0);
				interactivity3d = false;
				deselectAll();
				((Animator)(filterGroupsContainerPanel.GetComponent(typeof(Animator)))).Play("FadeInFilter", -1, 0);
				// A group is skipped when its toggle reference is unset. When it exists, its pins
				// toggle is made interactable only if that group has pins, and the choice is
				// stored in the matching Enabled flag.
				if (groupBonesToggle) {
					((Toggle)(groupBonesToggle.GetComponent(typeof(Toggle)))).interactable = true;
					if (pinsBonesArray.Length > 0) {
						((Toggle)(groupBonesPinsToggle.GetComponent(typeof(Toggle)))).interactable = true;
						groupBonesPinsToggleEnabled = true;
					}
					else {
						((Toggle)(groupBonesPinsToggle.GetComponent(typeof(Toggle)))).interactable = false;
						groupBonesPinsToggleEnabled = false;
					}
				}
				if (groupMusclesToggle) {
					((Toggle)(groupMusclesToggle.GetComponent(typeof(Toggle)))).interactable = true;
					if (pinsMusclesArray.Length > 0) {
						((Toggle)(groupMusclesPinsToggle.GetComponent(typeof(Toggle)))).interactable = true;
						groupMusclesPinsToggleEnabled = true;
					}
					else {
						((Toggle)(groupMusclesPinsToggle.GetComponent(typeof(Toggle)))).interactable = false;
						groupMusclesPinsToggleEnabled = false;
					}
				}
				if (groupNervesToggle) {
					((Toggle)(groupNervesToggle.GetComponent(typeof(Toggle)))).interactable = true;
					if (pinsNervesArray.Length > 0) {
						((Toggle)(groupNervesPinsToggle.GetComponent(typeof(Toggle)))).interactable = true;
						groupNervesPinsToggleEnabled = true;
					}
					else {
						((Toggle)(groupNervesPinsToggle.GetComponent(typeof(Toggle)))).interactable = false;
						groupNervesPinsToggleEnabled = false;
					}
				}
				if (groupVeinsToggle) {
					((Toggle)(groupVeinsToggle.GetComponent(typeof(Toggle)))).interactable = true;
					if (pinsVeinsArray.Length > 0) {
						((Toggle)(groupVeinsPinsToggle.GetComponent(typeof(Toggle)))).interactable = true;
						groupVeinsPinsToggleEnabled = true;
					}
					else {
						((Toggle)(groupVeinsPinsToggle.GetComponent(typeof(Toggle)))).interactable = false;
						groupVeinsPinsToggleEnabled = false;
					}
				}
				if (groupArteriesToggle) {
					((Toggle)(groupArteriesToggle.GetComponent(typeof(Toggle)))).interactable = true;
					if (pinsArteriesArray.Length > 0) {
						((Toggle)(groupArteriesPinsToggle.GetComponent(typeof(Toggle)))).interactable = true;
						groupArteriesPinsToggleEnabled = true;
					}
					else {
						((Toggle)(groupArteriesPinsToggle.GetComponent(typeof(Toggle)))).interactable = false;
						groupArteriesPinsToggleEnabled = false;
					}
				}
				// Saved on/off states are restored only for groups with at least one visible
				// model, and the other toggles keep their current isOn. Assigning Toggle.isOn
				// raises onValueChanged whenever the value actually changes.
				if (bonesModelsVisibleArray.Length > 0) {
					if (bonesToggleIsOn == true)
						((Toggle)(groupBonesToggle.GetComponent(typeof(Toggle)))).isOn = true;
					else
						((Toggle)(groupBonesToggle.GetComponent(typeof(Toggle)))).isOn = false;
					if (pinsBonesToggleIsOn == true)
						((Toggle)(groupBonesPinsToggle.GetComponent(typeof(Toggle)))).isOn = true;
					else
						((Toggle)(groupBonesPinsToggle.GetComponent(typeof(Toggle)))).isOn = false;
				}
				if (musclesModelsVisibleArray.Length > 0) {
					if (musclesToggleIsOn == true)
						((Toggle)(groupMusclesToggle.GetComponent(typeof(Toggle)))).isOn = true;
					else
						((Toggle)(groupMusclesToggle.GetComponent(typeof(Toggle)))).isOn = false;
					if (pinsMusclesToggleIsOn == true)
						((Toggle)(groupMusclesPinsToggle.GetComponent(typeof(Toggle)))).isOn = true;
					else
						((Toggle)(groupMusclesPinsToggle.GetComponent(typeof(Toggle)))).isOn = false;
				}
				if (nervesModelsVisibleArray.Length > 0) {
					if (nervesToggleIsOn == true)
						((Toggle)(groupNervesToggle.GetComponent(typeof(Toggle)))).isOn = true;
					else
						((Toggle)(groupNervesToggle.GetComponent(typeof(Toggle)))).isOn = false;
					if (pinsNervesToggleIsOn == true)
						((Toggle)(groupNervesPinsToggle.GetComponent(typeof(Toggle)))).isOn = true;
					else
						((Toggle)(groupNervesPinsToggle.GetComponent(typeof(Toggle)))).isOn = false;
				}
				if (veinsModelsVisibleArray.Length > 0) {
					if (veinsToggleIsOn == true)
						((Toggle)(groupVeinsToggle.GetComponent(typeof(Toggle)))).isOn = true;
					else
						((Toggle)(groupVeinsToggle.GetComponent(typeof(Toggle)))).isOn = false;
					if (pinsVeinsToggleIsOn == true)
						((Toggle)(groupVeinsPinsToggle.GetComponent(typeof(Toggle)))).isOn = true;
					else
						((Toggle)(groupVeinsPinsToggle.GetComponent(typeof(Toggle)))).isOn = false;
				}
				if (arteriesModelsVisibleArray.Length > 0) {
					if (arteriesToggleIsOn == true)
						((Toggle)(groupArteriesToggle.GetComponent(typeof(Toggle)))).isOn = true;
					else
						((Toggle)(groupArteriesToggle.GetComponent(typeof(Toggle)))).isOn = false;
					if (pinsArteriesToggleIsOn == true)
						((Toggle)(groupArteriesPinsToggle.GetComponent(typeof(Toggle)))).isOn = true;
					else
						((Toggle)(groupArteriesPinsToggle.GetComponent(typeof(Toggle)))).isOn = false;
				}
		}
		/// <summary>
		/// Mirrors showFilterGroups. It fades the panel out, brings back the hide button and the
		/// side panels, and re-enables 3D interaction.
		/// </summary>
		public virtual void hideFilterGroups()
		{
				((Animator)(filterGroupsContainerPanel.GetComponent(typeof(Animator)))).Play("FadeOutFilter", -1, 0);
				interfaceHidden = false;
				((Animator)(hideInterfaceButton.GetComponent(typeof(Animator)))).Play("HideInterfaceButtonShow", -1, 0);
				((Animator)(leftBackgroundPanel.GetComponent(typeof(Animator)))).Play("LeftButtonsShow", -1, 0);
				((Animator)(rightBackgroundPanel.GetComponent(typeof(Animator)))).Play("RightButtonsShow", -1, 0);
				interactivity3d = true;
		}
}
