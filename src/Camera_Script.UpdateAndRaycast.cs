/*
 * Runs the per-frame camera and interface logic for a 3D scene and turns pointer hits into model
 * or pin selections. Update first refreshes UI state (loading text, the systems scrollbar, details
 * panel slide animations, screen changes), then, when 3D interaction is enabled, routes touch or
 * mouse input into panning, zooming, selection and double-tap framing. A tap or click that hits a
 * collider passes the collider's tag to Raycast, which picks RaycastModel or RaycastPin. Both call
 * ResetColor before highlighting the new target and starting the details panel coroutine. They
 * read the shared hit field that Update's Physics.Raycast has just filled, so they only make sense
 * right after a successful raycast.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public partial class Camera_Script : MonoBehaviour {
	public virtual void Update () {
		// While suspended is true, nothing in this frame runs: no UI updates, no camera control
		// and no selection.
		if (!suspended) {
		
		// While the object rotation script reports a rotation in progress, the POV and ortho
		// buttons are re-enabled every frame.
		if (ObjRotation_Script.isRotating == true)
			enableAllPovOrthoButtons();
		
		
		// Progress is shown as a rounded percentage; for example, progress 0.456 gives loadingText
		// followed by " 46 %".
		if (loading == true)
			(loadingSceneText.GetComponent(typeof(Text)) as Text).text = string.Format(loadingText + " {0:0} {1}", levelLoaded.progress * 100, "%");
		
		
		
		//MENU SYSTEMS PANEL SCROLLBAR ADJUST
		
		if (menuSystems.activeSelf == true) {
		
			// Scrolling is switched on only when the panel's width, scaled to screen pixels, is
			// wider than the screen; for example, 1400 * 1.5 = 2100 > 1920 enables it.
			if ((menuSystemsScrollRect.GetComponent(typeof(ScrollRect)) as ScrollRect).horizontal == false) {
			
				// Width times scaleFactor converts the panel's canvas units to screen pixels so it
				// can be compared with Screen.width.
				if ((systemsPanel.GetComponent(typeof(RectTransform)) as RectTransform).rect.width * menuSystemsCanvas.scaleFactor > Screen.width) {
				
					//ENABLE SCROLLBAR
						
						(menuSystemsScrollRect.GetComponent(typeof(ScrollRect)) as ScrollRect).horizontal = true;
						(menuSystemsScrollRect.GetComponent(typeof(ScrollRect)) as ScrollRect).horizontalScrollbar.value = 0;
						// The scrollbar starts at the left (value 0) when it first appears.
						menuSystemsScrollbar.SetActive(true);
						}
				}
			// This is the reverse check; an exact width match satisfies neither test, so the
			// scrollbar keeps its current state.
			if ((menuSystemsScrollRect.GetComponent(typeof(ScrollRect)) as ScrollRect).horizontal == true) {
			
				// When the panel fits again, the scrollbar is hidden and its value is set to 0.5,
				// so a later re-enable starts from a known position.
				if ((systemsPanel.GetComponent(typeof(RectTransform)) as RectTransform).rect.width * menuSystemsCanvas.scaleFactor < Screen.width) {
				
					//DISABLE SCROLLBAR
					
						(menuSystemsScrollRect.GetComponent(typeof(ScrollRect)) as ScrollRect).horizontal = false;
						(menuSystemsScrollRect.GetComponent(typeof(ScrollRect)) as ScrollRect).horizontalScrollbar.value = 0.5f;
						// Both blocks may run in the same frame, but the second one only acts if
						// the panel is narrower than the screen, which contradicts the first
						// block's condition.
						menuSystemsScrollbar.SetActive(false);
						}
				}
				
				
			}
		
		
		//DETAILS PANEL ANIMATION
		
		if (openDetailsPanel == true) {
		
			// The step is scaled by the name panel height, so a slide of any height takes about
			// the same time; with height 200, 800/200 = 4 per second, and SmoothStep reaches 1
			// after about 0.25 s.
			detailsPanelAniTime = detailsPanelAniTime + Time.deltaTime * 800 / (namePanel.GetComponent(typeof(RectTransform)) as RectTransform).rect.height;
			
			(detailsPanel.GetComponent(typeof(RectTransform)) as RectTransform).offsetMax = new Vector2(-170, 0);//right and top
			(detailsPanel.GetComponent(typeof(RectTransform)) as RectTransform).offsetMin = new Vector2(250, -Mathf.Lerp(0, (namePanel.GetComponent(typeof(RectTransform)) as RectTransform).rect.height, Mathf.SmoothStep(0, 1, detailsPanelAniTime))); //left and bottom
			
			
			(expandDetailsButton.GetComponent(typeof(RectTransform)) as RectTransform).anchoredPosition = new Vector2(-262, 
			Mathf.Lerp(0*menuSystemsCanvas.scaleFactor, 
			-(namePanel.GetComponent(typeof(RectTransform)) as RectTransform).rect.height + 0*menuSystemsCanvas.scaleFactor, 
			Mathf.SmoothStep(0, 1, detailsPanelAniTime)));
			
			// Completion is tested on the panel's actual height rather than on the timer, so the
			// animation runs until the panel covers at least the name panel's height.
			if ((detailsPanel.GetComponent(typeof(RectTransform)) as RectTransform).rect.height >= (namePanel.GetComponent(typeof(RectTransform)) as RectTransform).rect.height) {
			// Clearing the flag and resetting the timer lets the next open start again from zero.
			openDetailsPanel = false;
			// Unlike the open/close pair below, this animation sets no other flag, so it can run
			// in the same frame as a muscles animation.
			detailsPanelAniTime = 0;
			}
		}
		
		
		// Closing has priority: the else-if means the open animation below is skipped in any frame
		// where a close is still running.
		if (closeMusclesDetailsPanel == true) {
		
			// The divisor is the details panel's current height, which changes while it animates,
			// so the speed shifts from frame to frame; the rate is 1400 instead of 800.
			musclesDetailsPanelAniTime = musclesDetailsPanelAniTime + Time.deltaTime * 1400 / (detailsPanel.GetComponent(typeof(RectTransform)) as RectTransform).rect.height;
			
			(detailsPanel.GetComponent(typeof(RectTransform)) as RectTransform).offsetMax = new Vector2(-170, 0); //right and top
			(detailsPanel.GetComponent(typeof(RectTransform)) as RectTransform).offsetMin = new Vector2(250, -Mathf.Lerp((detailsContainerPanel.GetComponent(typeof(RectTransform)) as RectTransform).rect.height, (namePanel.GetComponent(typeof(RectTransform)) as RectTransform).rect.height, Mathf.Lerp(0, 1, musclesDetailsPanelAniTime))); //left and bottom
			
			(expandDetailsButton.GetComponent(typeof(RectTransform)) as RectTransform).anchoredPosition = new Vector2(-262, 
			Mathf.Lerp(-(detailsContainerPanel.GetComponent(typeof(RectTransform)) as RectTransform).rect.height + (detailsPanel.GetComponent(typeof(RectTransform)) as RectTransform).offsetMax.y + 0*menuSystemsCanvas.scaleFactor, 
			-(namePanel.GetComponent(typeof(RectTransform)) as RectTransform).rect.height + (detailsPanel.GetComponent(typeof(RectTransform)) as RectTransform).offsetMax.y + 0*menuSystemsCanvas.scaleFactor, 
			Mathf.Lerp(0, 1, musclesDetailsPanelAniTime)));
			
			// Closing ends once the panel has shrunk back to the name panel height or less.
			if ((detailsPanel.GetComponent(typeof(RectTransform)) as RectTransform).rect.height <= (namePanel.GetComponent(typeof(RectTransform)) as RectTransform).rect.height) {
			// Resetting both flag and timer is needed because open and close share
			// musclesDetailsPanelAniTime.
			closeMusclesDetailsPanel = false;
			musclesDetailsPanelAniTime = 0;
			}
		}
		
		else if (openMusclesDetailsPanel == true) {
		
			// Opening interpolates the other way, from the name panel height up to the height of
			// the details container.
			musclesDetailsPanelAniTime = musclesDetailsPanelAniTime + Time.deltaTime * 1400 / (detailsPanel.GetComponent(typeof(RectTransform)) as RectTransform).rect.height;
			
			(detailsPanel.GetComponent(typeof(RectTransform)) as RectTransform).offsetMax = new Vector2(-170, 0); //right and top
			(detailsPanel.GetComponent(typeof(RectTransform)) as RectTransform).offsetMin = new Vector2(250, -Mathf.Lerp((namePanel.GetComponent(typeof(RectTransform)) as RectTransform).rect.height, (detailsContainerPanel.GetComponent(typeof(RectTransform)) as RectTransform).rect.height, Mathf.Lerp(0, 1, musclesDetailsPanelAniTime))); //left and bottom
			
			(expandDetailsButton.GetComponent(typeof(RectTransform)) as RectTransform).anchoredPosition = new Vector2(-262, 
			Mathf.Lerp(-(namePanel.GetComponent(typeof(RectTransform)) as RectTransform).rect.height + (detailsPanel.GetComponent(typeof(RectTransform)) as RectTransform).offsetMax.y + 0*menuSystemsCanvas.scaleFactor, 
			-(detailsContainerPanel.GetComponent(typeof(RectTransform)) as RectTransform).rect.height + (detailsPanel.GetComponent(typeof(RectTransform)) as RectTransform).offsetMax.y + 0*menuSystemsCanvas.scaleFactor, 
			Mathf.Lerp(0, 1, musclesDetailsPanelAniTime)));
			
			// Opening stops when the details panel is at least as tall as the container panel.
			if ((detailsPanel.GetComponent(typeof(RectTransform)) as RectTransform).rect.height >= (detailsContainerPanel.GetComponent(typeof(RectTransform)) as RectTransform).rect.height) {
			openMusclesDetailsPanel = false;
			musclesDetailsPanelAniTime = 0;
			}
		}
		
		
		
		// On non-touch devices the screen is only checked for fullscreen changes; the UI scale
		// recalculation below runs only on touch devices.
		if (isTouchDevice == false) {
		
		//WINDOWS STANDALONE
		
			//FULLSCREEN MODE
			
			if (Screen.fullScreen == true && fullScreenMode == false) {
				// The resolution is forced only when the current screen size differs from
				// dispalyResolution, and fullScreenMode latches so SetResolution is called once
				// per fullscreen entry instead of every frame.
				if ((dispalyResolution.width != Screen.width) || (dispalyResolution.height != Screen.height)) {
					fullScreenMode = true;
					Screen.SetResolution(dispalyResolution.width, dispalyResolution.height, true);
					}
				}
				
			else if (Screen.fullScreen == false) {
				// Leaving fullscreen clears the latch, so the next switch back to fullscreen can
				// set the resolution again.
				fullScreenMode = false;
				}
		} 
		
		
		else if (Screen.width != lastScreenWidth || Screen.height != lastScreenHeight) {
				// After a screen size change (such as a rotation), this recalculates the UI scale
				// once and stores the new size so the branch does not repeat until the size
				// changes again.
				CalculateUiScale();
				lastScreenWidth = Screen.width;
				lastScreenHeight = Screen.height;
				// An open details panel is hidden after a resize.
				hideDetailsPanel();
				}
		
		
	// All camera control and selection is skipped while regionsIndex is true or 3D interactivity
	// is off.
	if (regionsIndex == false && interactivity3d == true) {
		
		//##############################################################################################
		
		
		//TOUCH
		
		
			if (isTouchDevice == true) 
				{
				
				//INTERFACE
	
				if (Input.touchCount > 0) {
					{
						// Every active touch is checked, so any finger over the UI marks the whole
						// gesture as interface input.
						foreach (Touch touch in Input.touches){
							
							// The finger id is passed so Unity's EventSystem tests this touch
							// instead of the mouse pointer.
							if (EventSystem.current.IsPointerOverGameObject (touch.fingerId))
							{ 
								// Once set, the flag blocks the camera and selection code below
								// for this frame.
								touchOverInterface = true;
							}
							else
							
							
							{
							
								// A touch that is not over the UI clears the flag unless it is
								// ending or canceled, so a gesture that started on a button does
								// not turn into a selection when the finger lifts off elsewhere.
								if (touchOverInterface == true) {
										if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
												touchOverInterface = true;
										}
										else
											touchOverInterface = false;
									}
							
							}
								
						}
					}
					
					
					
					// Any new first touch closes the help overlay, whether or not it is over the
					// UI.
					if (helpVisible == true) {
						if (Input.GetTouch(0).phase == TouchPhase.Began)
							closeHelp();
						}
			}
	
				// Camera control and selection only run when no touch has been marked as over the
				// interface.
				if (!touchOverInterface) {
						
						
				//CAMERA CONTROL WITH TOUCH GESTURES
	
				if (Input.touchCount == 2 || (Input.touchCount == 1 && panCameraTouch == true && framingItem == false)) {
				
					// Pan gestures cancel any double-tap count in progress.
					tapsCount = 0;
					// panCameraTouch latches once two fingers are down and stays set while one
					// finger remains; it clears only when touch count drops to zero, so lifting
					// one finger after a pinch does not trigger a selection.
					panCameraTouch = true;
				
				   	// Pan and pinch logic needs two fingers; a single remaining finger only
				   	// finishes the gesture below.
				   	if (Input.touchCount == 2) {
							
							// SPEED ADJUST FOR TOUCH
						if (Input.GetTouch(0).phase == TouchPhase.Began ||Input.GetTouch(1).phase == TouchPhase.Began)
							DragSpeedTouch();
						
						
						// A frame counts as pan plus zoom as soon as either finger moves.
						if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved) {
						
							// Moving the view re-enables all POV buttons.
							enableAllPovButtons();
							
							isPanning = true;
							isZooming = true;
							
							// The camera's z is re-read because earlier pinch steps have moved it.
							cameraPosZ = Camera.main.transform.position.z; //camera z position has changed with zoom
						
							// Only iOS and Android compute a new pan delta; on other platforms
							// touchDeltaPosition keeps its previous value.
							if (Application.platform == RuntimePlatform.IPhonePlayer)
								touchDeltaPosition = (Input.GetTouch(0).deltaPosition + Input.GetTouch(1).deltaPosition) / 2 * -cameraPosZ * dragSpeedTouch;
							
							else if (Application.platform == RuntimePlatform.Android)
								touchDeltaPosition = (Input.GetTouch(0).deltaPosition + Input.GetTouch(1).deltaPosition) / 2 * -cameraPosZ * dragSpeedTouch;
							
							//// PINCH TO ZOOM ON 3D
							//(First we reset both touches here for check and get the previusly position touches we will get the deltapinced)
							curTouchesDist = Input.GetTouch(0).position - Input.GetTouch(1).position;
							// The previous finger positions are rebuilt by subtracting each
							// touch's deltaPosition, which gives last frame's distance between the
							// fingers without stored state.
							prevTouchesDist = (Input.GetTouch(0).position - Input.GetTouch(0).deltaPosition) - (Input.GetTouch(1).position - Input.GetTouch(1).deltaPosition);
							
							// The value is positive when the fingers move together and negative
							// when they spread; for example, 100 to 120 pixels apart gives -20.
							deltaPinch = (prevTouchesDist.magnitude - curTouchesDist.magnitude) ;
							
							// The zoom step is scaled by -cameraPosZ, so with the camera at z =
							// -10 the step is twice as large as at z = -5 and the motion slows as
							// the camera gets closer.
							var zoom = deltaPinch * (-cameraPosZ * dragSpeedTouch*zoomSpeedTouch);
							
							// Translate works in the camera's local space, so the pan is along its
							// local x and y and the zoom along its local z.
							Camera.main.transform.Translate(-touchDeltaPosition.x, -touchDeltaPosition.y, -zoom);
							
							// Any manual move clears the framed state.
							allFramed = false;
							
							}

						
						//Centers the dummy object for zoom centered on pinch, recenters relative center at last pinch position
						var centerX = Camera.main.transform.position.x;
						// The dummy object follows the camera's x and y with z fixed at 0, so it
						// marks the point on the z = 0 plane straight ahead of the camera.
						Vector3 dummyCenterPos = GameObject.Find("DummyCenterObj").transform.position;
						dummyCenterPos.x = centerX;
						GameObject.Find("DummyCenterObj").transform.position = dummyCenterPos;
						var centerY = Camera.main.transform.position.y;
						dummyCenterPos = GameObject.Find("DummyCenterObj").transform.position;
						dummyCenterPos.y = centerY;
						GameObject.Find("DummyCenterObj").transform.position = dummyCenterPos;
						var centerZ = 0;
						dummyCenterPos = GameObject.Find("DummyCenterObj").transform.position;
						dummyCenterPos.z = centerZ;
						GameObject.Find("DummyCenterObj").transform.position = dummyCenterPos;
					

						// The gesture is committed only in a frame where both fingers report Ended
						// together.
						if (Input.GetTouch(0).phase == TouchPhase.Ended)
							if (Input.GetTouch(1).phase == TouchPhase.Ended) {
								
								// When the selection came from a double tap, the relative center
								// is left where it was.
								if (!selectedWithDoubleClick) {
									(GameObject.Find("RelativeCenterObj")).transform.position = (GameObject.Find("DummyCenterObj")).transform.position; //Dummy Obj transf. position is the dummy new center
									// The relative center object is moved to the dummy position
									// before centerToRelativeCenterObj is called, so that call
									// works from the point the pan ended on.
									centerToRelativeCenterObj();
									cameraPosZ = Camera.main.transform.position.z; //camera z position has changed with zoom
									}
								
								// Both flags are cleared here, at the end of a two-finger gesture.
								isPanning = false;
								isZooming = false;
								}
					}
						
						
					else if (Input.touchCount == 1) {
						
						
						// When the last finger of a latched pan lifts, the same recentering runs
						// as for a two-finger end, but without the double-tap check.
						if (Input.GetTouch(0).phase == TouchPhase.Ended) {
							
						(GameObject.Find("RelativeCenterObj")).transform.position = (GameObject.Find("DummyCenterObj")).transform.position;
						centerToRelativeCenterObj();
						cameraPosZ = Camera.main.transform.position.z; //camera z position has changed with zoom
						isPanning = false;
						isZooming = false;
						
						}
						
							
						}
						
				}
				
				
				
				else if (Input.touchCount == 0)
					panCameraTouch = false;
				
				
				
				// A single finger counts as a selection only when no pan has been latched since
				// all fingers were last lifted.
				if (Input.touchCount == 1 && panCameraTouch == false)
				{
				
				Debug.Log("panCameraTouch: " + panCameraTouch);
				Debug.Log("framingItem: " + framingItem);
				Debug.Log("ObjRotation_Script.isRotating: " + ObjRotation_Script.isRotating);
					
				// The touch is stored in the shared touch field.
				touch = Input.GetTouch(0);
				
				
				// Selection happens when the finger lifts, and never while the object is rotating
				// or an item is being framed.
				if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
					
					if (ObjRotation_Script.isRotating == false)
						if (framingItem == false) {
						
								
							// The ray goes from the main camera through the finger's screen
							// position.
							Ray rayT = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
								
							// Physics.Raycast fills the shared hit field, which RaycastModel and
							// RaycastPin read later.
							if (Physics.Raycast (rayT, out hit)) {
								
								// deselectAll runs before the hit is handled, so a hit whose tag
								// Raycast does not recognize still clears the current selection.
								deselectAll();
								
								
								
								// The collider's tag decides whether a model or a pin is selected.
								Raycast(hit.collider.tag);
								
								}
									
							else {
								
								// Tapping empty space deselects everything and clears the
								// double-click selection flag.
								deselectAll();
								selectedWithDoubleClick = false;
								}
								
						}
							
							
						}
				
				}
				
				
				//#####################
				//DOUBLE TAPS DETECTION
				
				if (Input.touchCount == 1 && panCameraTouch == false){ //if only one touch began, we can count tap increase
					
					// Only an Ended phase counts as a tap, and never during rotation or a pan. The first
					// tap stores the time that the double-tap window is measured from.
					if (Input.GetTouch(0).phase == TouchPhase.Ended && ObjRotation_Script.isRotating == false) {
					
					// Each tap that ends increments the counter; only the first one stamps the
					// time.
					tapsCount = tapsCount + 1;
					
					if (tapsCount == 1) {   //detect first touch time
					
						// firstTapTime is the start of the double-tap window.
						firstTapTime = Time.time;
						
						}
						
					}
				
				}
				
				
				// A second tap within tapDelay counts as a double tap; for example, with tapDelay
				// 0.3, taps at 10.0 s and 10.2 s give 0.2 < 0.3.
				if (tapsCount > 1 && (Time.time - firstTapTime < tapDelay)) {  //Tap Detection
    					// The counter and time are reset so a third tap starts a new sequence.
    					tapsCount = 0;
    					firstTapTime = 0;
						
						// A double tap only frames something when a model or pin is already
						// selected; the first tap of the pair has usually just selected it.
						if (itemSelected == true || pinSelected == true) {
						
							// The selected object is centered first and then framed.
							centerSelectedObj();
							
							FrameItem();
								
							}
						
						
						}

				else if (tapsCount == 1 && (Time.time - firstTapTime > tapDelay)) {  //if the second tap is too slow, we reset tapsCount to 0
					
					// A single tap whose window has passed is dropped, so the next tap starts a
					// fresh count.
					tapsCount = 0;

					}

				else if (tapsCount > 2 || (Time.time - firstTapTime > tapDelay) ) {

						// Any count above two, or any count once the window has passed, is reset
						// as a fallback.
						tapsCount = 0;
						}
								
				
				}
				
			 }
					
		
			//##############################################################################################
			
			//MOUSE
							
			// MOUSE DESKTOP LEFT AND RIGHT CLICK BEHAVIOUR
			else 
				{
					//INTERFACE
					
					if (Input.GetMouseButtonDown(1) || Input.GetMouseButtonDown(0)) {
							// A click with either button closes the help overlay, even if it is
							// over the interface.
							if (helpVisible == true) {
								closeHelp();
								}
							}
							
							
                	// The mouse test takes no pointer id, unlike the per-finger touch test above.
                	if (!(EventSystem.current.IsPointerOverGameObject())) { //IsPointerOverGameObject is for mouse, IsPointerOverGameObject(-1) is for touch
					
                		//Else interactivity for panning, zooming and selecting, if the input was done not over an interface button
						
						//CAMERA CONTROL WITH RIGHT MOUSE BUTTON AND/OR CTRL + LEFT CLICK
						
						if (Input.GetMouseButtonDown(1) || ((Input.GetKey(KeyCode.RightControl) || Input.GetKey(KeyCode.LeftControl)) && Input.GetMouseButtonDown(0)))
							lastMousePosition = Input.mousePosition;
						
						// Holding the right button, or Ctrl plus the left button, drags the view;
						// lastMousePosition was stored on the press so the first frame's delta
						// starts from there.
						if (Input.GetMouseButton(1) || ((Input.GetKey(KeyCode.RightControl) || Input.GetKey(KeyCode.LeftControl)) && Input.GetMouseButton(0))) {
							
							// The mouse delta is scaled by -cameraPosZ and then divided by screen
							// height, so the pan speed depends on distance and not on resolution;
							// for example, 50 px at z = -10 with panSpeedMouse 1 on a 1000 px tall
							// screen gives 0.5 units.
							deltaMousePosition = (Input.mousePosition - lastMousePosition) * -cameraPosZ * panSpeedMouse;
							// Storing the position each frame makes the delta per frame rather
							// than from the start of the drag.
							lastMousePosition = Input.mousePosition;
							// Both axes are divided by Screen.height, which keeps horizontal and
							// vertical speeds equal.
							panDeltaX = deltaMousePosition.x / Screen.height;
							panDeltaY = deltaMousePosition.y / Screen.height;
							
							// The camera moves against the drag, so the scene follows the pointer.
							Camera.main.transform.Translate(-panDeltaX, -panDeltaY, 0);

							// Panning flags and button re-enabling are applied only when the
							// pointer actually moved.
							if (panDeltaX != 0 || panDeltaY != 0) {
								
								isPanning = true;
								
								allFramed = false;
								
								enableAllPovButtons();
									}

							
							//Centers the dummy object for zoom centered on pinch, recenters relative center at last pinch position
							var centerX = Camera.main.transform.position.x;
							// The dummy center follows the camera's x and y on the z = 0 plane,
							// the same as in the touch pan.
							Vector3 dummyCenterPos = GameObject.Find("DummyCenterObj").transform.position;
							dummyCenterPos.x = centerX;
							GameObject.Find("DummyCenterObj").transform.position = dummyCenterPos;
							var centerY = Camera.main.transform.position.y;
							dummyCenterPos = GameObject.Find("DummyCenterObj").transform.position;
							dummyCenterPos.y = centerY;
							GameObject.Find("DummyCenterObj").transform.position = dummyCenterPos;
							var centerZ = 0;
							dummyCenterPos = GameObject.Find("DummyCenterObj").transform.position;
							dummyCenterPos.z = centerZ;
							GameObject.Find("DummyCenterObj").transform.position = dummyCenterPos;
							}

							
						// When the pan button is released, the relative center moves to the dummy
						// and the camera is re-centered, matching the touch gesture's end.
						if (Input.GetMouseButtonUp(1) || ((Input.GetKey(KeyCode.RightControl) || Input.GetKey(KeyCode.LeftControl)) && Input.GetMouseButtonUp(0))) {
							
							(GameObject.Find("RelativeCenterObj")).transform.position = (GameObject.Find("DummyCenterObj")).transform.position;
							// cameraPosZ is refreshed afterwards because the recentering may
							// change the camera's position.
							centerToRelativeCenterObj();
							cameraPosZ = Camera.main.transform.position.z; //camera z position has changed with zoom
							
							// Only isPanning is cleared here; isZooming is managed by the wheel
							// block.
							isPanning = false;

							}

						
						//CAMERA CONTROL WITH MOUSE WHEEL
						
						if (Input.GetAxis("Mouse ScrollWheel") != 0) {
						
							// The wheel is ignored while an item is being framed.
							if (framingItem == false) {
								
								// Zoom is proportional to distance: at z = -10 with a wheel value
								// of 0.1 and zoomSpeedMouse 1, z becomes -10 + 0.1 * 10 = -9.
								cameraPosZ = cameraPosZ + Input.GetAxis("Mouse ScrollWheel") * (-cameraPosZ * zoomSpeedMouse); //camera z position has changed with zoom
								
								// The camera's z is set directly in world space, while touch zoom
								// uses a local Translate.
								Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, cameraPosZ);
								
								// isZooming stays true only in frames with wheel input, because
								// the else branch clears it.
								isZooming = true;
								
								allFramed = false;
								
								enableAllPovButtons();
								
								}
									
							}
							
							
						else 
							isZooming = false;
						
						
						// Selection fires on button release and is skipped while Ctrl is held, so
						// the end of a Ctrl-drag pan does not select anything.
						if (Input.GetMouseButtonUp(0) && ObjRotation_Script.isRotating == false && framingItem == false && !(Input.GetKey(KeyCode.RightControl) || Input.GetKey(KeyCode.LeftControl))) { // Input.GetMouseButtonUp(0) instead of Input.GetMouseButtonDown(0) to avoid potential problems with the framing

							// The ray goes from the main camera through the mouse position.
							Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
							
							// A successful raycast fills the shared hit field that the selection
							// methods read.
							if (Physics.Raycast(ray, out hit)) {
								
								
								// The name of the hit object is logged.
								Debug.Log(hit.collider.gameObject.name);
								
								
								// The current selection is cleared before the new hit is
								// processed.
								deselectAll();
								
								
								
								// The collider's tag picks model or pin selection.
								Raycast(hit.collider.tag);
									
								}



							else {
								
								// Clicking empty space deselects everything and clears the
								// double-click flag.
								deselectAll();
								selectedWithDoubleClick = false;
								}

							}
						
						
						//#####################
						//DOUBLE CLICK DETECTION
						
						if (Input.GetMouseButtonUp(0) && ObjRotation_Script.isRotating == false) {
							// Each left-button release counts as a click, including one that ends
							// a Ctrl pan, unless the object is rotating.
							tapsCount = tapsCount + 1;
							
							if (tapsCount == 1) {   //detect first click time
					
								// The first click opens the double-click window.
								firstTapTime = Time.time;
						
								}
							}
						
						// Two clicks within tapDelay frame the selected item and reset the
						// counter.
						if (tapsCount > 1 && (Time.time - firstTapTime < tapDelay)) {  //Tap Detection
    						tapsCount = 0;
    						firstTapTime = 0;
							
							// Framing needs an item or pin that is already selected.
							if (itemSelected == true || pinSelected == true) {
							
								// The object is centered before it is framed.
								centerSelectedObj();
								
								FrameItem();
									
								}
							
							}
							
						else if (tapsCount > 2 || (Time.time - firstTapTime > tapDelay))
							tapsCount = 0;

				}
					
							
				}
				
		}
		
		}
		
		
	}
	
	/// <summary>
	/// Restores the colour of the current model or pin selection, choosing the colour from the
	/// stored table name, and clears the matching selected flag. It finds the model by
	/// selectedModelName, so it must run before that name is replaced; a table name that matches no
	/// branch leaves the colour as it is but still clears the flag.
	/// </summary>
	public virtual void ResetColor () {
	
		if (itemSelected == true) {
			// Models use the first entry of the materials array, while pins below use the single
			// material property.
			if (selectedModelTableName == "models_bones")
				GameObject.Find(selectedModelName).GetComponent<Renderer>().materials[0].color = unselectedBonesColor;
				
			else if (selectedModelTableName == "models_muscles")
				GameObject.Find(selectedModelName).GetComponent<Renderer>().materials[0].color = unselectedMusclesColor;
			
			else if (selectedModelTableName == "models_nerves")
				GameObject.Find(selectedModelName).GetComponent<Renderer>().materials[0].color = unselectedNervesColor;
				
			else if (selectedModelTableName == "models_veins")
				GameObject.Find(selectedModelName).GetComponent<Renderer>().materials[0].color = unselectedVeinsColor;
				
			else if (selectedModelTableName == "models_arteries")
				GameObject.Find(selectedModelName).GetComponent<Renderer>().materials[0].color = unselectedArteriesColor;
				
			
			// The flag is cleared even when no table name matched.
			itemSelected = false;
			}
		// Model and pin restoration are independent, so both run if both flags are set.
		if (pinSelected == true) {
			
			// Both the needle found by name and the stored disc collider's renderer get the pin
			// group colour back.
			if (selectedPinTableName == "pins_bones") {
				// The needle is looked up by name on each call; a missing object would make
				// GameObject.Find return null.
				GameObject.Find(selectedPinNeedleName).GetComponent<Renderer>().material.color = pinsBonesColor;
				// The disc is reached through the stored collider, not found by name.
				selectedPinDisc.GetComponent<Renderer>().material.color = pinsBonesColor;
				}
				
			else if (selectedPinTableName == "pins_muscles") {
				// Same restore for the muscles pin group.
				GameObject.Find(selectedPinNeedleName).GetComponent<Renderer>().material.color = pinsMusclesColor;
				// The disc gets the same colour as its needle.
				selectedPinDisc.GetComponent<Renderer>().material.color = pinsMusclesColor;
				}
			
			else if (selectedPinTableName == "pins_nerves") {
				// Same restore for the nerves pin group.
				GameObject.Find(selectedPinNeedleName).GetComponent<Renderer>().material.color = pinsNervesColor;
				// The disc gets the same colour as its needle.
				selectedPinDisc.GetComponent<Renderer>().material.color = pinsNervesColor;
				}
				
			else if (selectedPinTableName == "pins_veins") {
				// Same restore for the veins pin group.
				GameObject.Find(selectedPinNeedleName).GetComponent<Renderer>().material.color = pinsVeinsColor;
				// The disc gets the same colour as its needle.
				selectedPinDisc.GetComponent<Renderer>().material.color = pinsVeinsColor;
				}
				
			else if (selectedPinTableName == "pins_arteries") {
				// Same restore for the arteries pin group.
				GameObject.Find(selectedPinNeedleName).GetComponent<Renderer>().material.color = pinsArteriesColor;
				// The disc gets the same colour as its needle.
				selectedPinDisc.GetComponent<Renderer>().material.color = pinsArteriesColor;
				}


			// The pin flag is cleared even when no table name matched.
			pinSelected = false;
			}
		}
		
		
	/// <summary>
	/// Sorts a hit by collider tag: tags ending in "_hidden" are models and tags ending in "_disc"
	/// are pins; any other tag does nothing.
	/// </summary>
	public virtual void Raycast(string tag) {
	
								// Only these five model tags lead to model selection.
								if (tag == "models_bones_hidden" || tag == "models_muscles_hidden" || tag == "models_nerves_hidden" || tag == "models_veins_hidden" || tag == "models_arteries_hidden")
									{
									// Removing the 7 characters of "_hidden" gives the table name,
									// for example "models_bones_hidden" gives "models_bones".
									selectedModelTableName = tag.Substring(0, tag.Length-7);
									
									
									// The table name has to be set before RaycastModel runs,
									// because it uses it to choose the highlight colour.
									RaycastModel();
									
									}
												
								//PIN COLLIDERS
								else if (tag == "pins_bones_disc" || tag == "pins_muscles_disc" || tag == "pins_nerves_disc" || tag == "pins_veins_disc" || tag == "pins_arteries_disc") {
									// Removing the 5 characters of "_disc" gives, for example,
									// "pins_bones" from "pins_bones_disc".
									selectedPinTableName = tag.Substring(0, tag.Length-5);
									// Skipping the 5 characters of "pins_" leaves the group name,
									// for example "bones".
									selectedPinGroupName = selectedPinTableName.Substring(5, (selectedPinTableName.Length - 5));  //Implica el name de la tabla de los pins
									
									// The group name is logged.
									Debug.Log("selectedPinGroupName:" + selectedPinGroupName);	
									// RaycastPin runs after the table and group names are set.
									RaycastPin();
				
				
									}
		
		}
		
		/// <summary>
		/// Selects the model whose collider was hit: restores the previous highlight, gets the id
		/// from the collider name, reads its group id, colours it and opens the details panel.
		/// </summary>
		public virtual void RaycastModel () {
		
										// The previous highlight must be restored before
										// selectedModelName is overwritten below.
										ResetColor();
										
										
										// The collider is kept for use elsewhere.
										colliderModel = hit.collider;
										// The collider name carries the model id.
										colliderName = hit.collider.name;
										
										
										// The collider name is logged.
										Debug.Log("colliderName: " + colliderName);
										
										
										// The id starts at index 6 of the collider name; for
										// example, "ABCDE_17" gives "17".
										selectedModelIdString = colliderName.Substring(6, colliderName.Length-6);
										
										// int.Parse throws if the rest of the name is not a plain
										// integer.
										selectedModelId = int.Parse(selectedModelIdString);
										
										
										// The table name is logged.
										Debug.Log("selectedModelTableName: " + selectedModelTableName);
										
										
										// The group id is looked up with the id and table name
										// just set, so it must come after them.
										var selectedModelGroupId = selectedModelGroupIdReadDB();
										
										// Only the first element of the lookup result is used as
										// the group id.
										modelGroupId = System.Convert.ToInt32(selectedModelGroupId[0]);
										
										
										// The visible model's name is the first five characters
										// plus the id, skipping the character at index 5; for
										// example, "ABCDE_17" becomes "ABCDE17".
										selectedModelName = colliderName.Substring(0, 5) + selectedModelIdString;
										
										
										// The highlight colour depends on the table name set in
										// Raycast.
										if (selectedModelTableName == "models_bones")
										
											GameObject.Find(selectedModelName).GetComponent<Renderer>().materials[0].color = selectedBonesColor;
										
										else if (selectedModelTableName == "models_muscles")
										
											GameObject.Find(selectedModelName).GetComponent<Renderer>().materials[0].color = selectedMusclesColor;
										
										else if (selectedModelTableName == "models_nerves")
										
											GameObject.Find(selectedModelName).GetComponent<Renderer>().materials[0].color = selectedNervesColor;
											
										else if (selectedModelTableName == "models_veins")
										
											GameObject.Find(selectedModelName).GetComponent<Renderer>().materials[0].color = selectedVeinsColor;
										
										else if (selectedModelTableName == "models_arteries")
										
											GameObject.Find(selectedModelName).GetComponent<Renderer>().materials[0].color = selectedArteriesColor;

										
										// Selecting a model marks a selection and clears any pin
										// selection.
										noSelection = false;
										// itemSelected lets a later double tap or double click
										// frame this model.
										itemSelected = true;
										// A model and a pin are never selected at the same time.
										pinSelected = false;
										
										
										
										// The hide buttons become usable only when itemSolo is
										// false.
										if (itemSolo == false) {
												(hideButton.GetComponent(typeof(Button)) as Button).interactable = true;
												(hideButtonText.GetComponent(typeof(Button)) as Button).interactable = true;
												}
										
										//Open NamePanel (Set button interactable = false + change color and text in menusystems first)
										StartCoroutine(showDetailsPanel("model"));
										
										
										
										
										// The banner is shown automatically when the stored
										// purchase preference differs from the expected value.
										if (product1PurchasedPref != inAppProduct1PlayerPrefValue)
											showInAppBannerAuto();
		
		}
		
		/// <summary>
		/// Selects the pin whose disc was hit: restores the previous highlight, gets the id and
		/// needle name from the disc's name, colours both parts and opens the details panel.
		/// </summary>
		public virtual void RaycastPin () {
		
										// The previous selection must be restored before
										// selectedPinDisc and selectedPinNeedleName are replaced.
										ResetColor();
										
										
									
										// The disc collider is stored so ResetColor can reach its
										// renderer later.
										selectedPinDisc = hit.collider;
										
										
										// The collider name carries the pin id.
										colliderName = hit.collider.name;
										
									
										// The pin id starts at index 5 of the disc name; for
										// example, "ABCDE17" gives "17".
										var selectedPinIdString = colliderName.Substring(5, (colliderName.Length - 5));	
										
										// int.Parse throws if that part of the name is not an
										// integer.
										selectedPinId = int.Parse(selectedPinIdString);
										
										
										// The needle's name is the disc's first five characters,
										// then "A", then the id; for example, "ABCDE17" becomes
										// "ABCDEA17".
										selectedPinNeedleName = colliderName.Substring(0, 5) + "A"+ selectedPinIdString;
										
										// The needle and the disc share one selected-pin colour,
										// whatever the pin's group.
										GameObject.Find(selectedPinNeedleName).GetComponent<Renderer>().material.color = selectedPinColor;
										// The disc uses the same colour.
										selectedPinDisc.GetComponent<Renderer>().material.color =  selectedPinColor;
										
										
										// Selecting a pin marks a selection and clears any model
										// selection.
										noSelection = false;
										// A model and a pin are never selected at the same time.
										itemSelected = false;
										// pinSelected lets a later double tap or double click
										// frame this pin.
										pinSelected = true;
										// A new pin selection clears the double-click flag.
										selectedWithDoubleClick = false;
										
										(selectedPinDisc.GetComponent (typeof(Animator)) as Animator).Play("PinsSelected", -1, 0);
										
										//Open details Panel
										StartCoroutine(showDetailsPanel("pin"));
										
										
										// The in-app banner check is the same as for a model
										// selection.
										if (product1PurchasedPref != inAppProduct1PlayerPrefValue)
											showInAppBannerAuto();
		}

		
		}
