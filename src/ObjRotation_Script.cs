/*
 * Rotates this object from mouse drags on desktop and single-finger drags on phones, holding the
 * accumulated yaw and pitch in static fields that other code can read. Update runs only while the
 * app is not paused, Camera_Script.regionsIndex is false and Camera_Script.interactivity3d is
 * true. Once a drag passes a small threshold, the rotation is rebuilt from the absolute angles,
 * isRotating is set, and all Camera_Script preset-view flags are cleared. Pointers over UI
 * elements are ignored, and multi-finger gestures block rotation until all fingers are lifted.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

[Serializable]
public class ObjRotation_Script : MonoBehaviour
{
    private bool isTouchDevice;  // Cached result of device check
	public bool touchOverInterface = false;
	/// <summary>
	/// Degrees per unit of mouse axis input; 0.3 axis units give 1.5 degrees.
	/// </summary>
	private float rotSpeedMouse = 5f;
	/// <summary>
	/// Degrees per full screen-width (or screen-height) of finger travel; a 100-pixel move on a
	/// 1000-pixel-wide screen gives 0.1 * 250 = 25 degrees.
	/// </summary>
	private float rotSpeedTouch = 250f;
    
    /// <summary>
    /// Accumulated absolute angles in degrees, shared across instances and never wrapped or
    /// clamped.
    /// </summary>
    [NonSerialized] public static float xRotation;
    [NonSerialized] public static float yRotation;
    private float xRotationOld;
    private float yRotationOld;
    
    private Vector2 touchPos = Vector2.zero;
    private Vector2 touchLastPos = Vector2.zero;
    private Vector2 touchOldPos = Vector2.zero;
    private Vector2 touchDeltaPosition = Vector2.zero;
    [NonSerialized] public static float dragMagnitudeX;
    [NonSerialized] public static float dragMagnitudeY;
    /// <summary>
    /// Becomes true once more than one finger is down and stays true until the touch count reaches
    /// zero, so a pinch that ends with one finger does not start a rotation.
    /// </summary>
    private bool drag = false;
    private Touch touch;
	[NonSerialized] public static bool isRotating;
    
    public bool pepppo = false;

	public void Awake()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
			isTouchDevice = true;
		else
			isTouchDevice = false;
	}

	public void OnApplicationPause(bool pauseStatus)
	{
		// Update does nothing while the application is paused.
		pepppo = pauseStatus;
	}

	public void Update()
    {
		
		if (!pepppo && Camera_Script.regionsIndex == false && Camera_Script.interactivity3d == true)
		{
			if (isTouchDevice == false)
			{
				if (!EventSystem.current.IsPointerOverGameObject())
				{
					if (Input.GetMouseButtonDown(0))
					{
						// Angles at press time are the baseline for the movement threshold below.
						xRotationOld = xRotation;
						yRotationOld = yRotation;
						isRotating = false;
					}
					if (Input.GetMouseButtonUp(0))
					{
						isRotating = false;
					}

					if (Input.GetMouseButton(0) && !Input.GetKey(KeyCode.RightControl) && !Input.GetKey(KeyCode.LeftControl))
					{
						Camera_Script.orthoViewAni = false;

						xRotation -= (Input.GetAxis("Mouse X") * rotSpeedMouse);
						yRotation += Input.GetAxis("Mouse Y") * rotSpeedMouse;

						// The object only turns after moving more than 1 degree on either axis
						// from the press baseline, so small jitter on a click does not rotate it.
						if (Mathf.Abs(xRotation - xRotationOld) > 1 || Mathf.Abs(yRotation - yRotationOld) > 1)
						{
							// Built from the absolute angles rather than as an increment: pitch
							// around world right applied after yaw around world up.
							transform.rotation = (Quaternion.AngleAxis(yRotation, Vector3.right) * Quaternion.AngleAxis(xRotation, Vector3.up));
							if (xRotation != xRotationOld || yRotation != yRotationOld)
							{
								isRotating = true;
								Camera_Script.allFramed = false;
								Camera_Script.antView = false;
								Camera_Script.posView = false;
								Camera_Script.latView = false;
								Camera_Script.medView = false;
								Camera_Script.supView = false;
								Camera_Script.infView = false;
							}
							else
							{
								isRotating = false;
							}
						}
					}
				}
			}
			else
			{
				if (Input.touchCount > 0)
				{
					// The last touch in the list decides: a touch over UI sets the flag, an ending
					// or cancelled touch keeps it set once it is set, and any other touch clears
					// it.
					foreach (Touch t in Input.touches)
					{
						if (EventSystem.current.IsPointerOverGameObject(t.fingerId))
							touchOverInterface = true;
						else
						{
							if (touchOverInterface == true)
							{
								if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
								{
									touchOverInterface = true;
									continue;
								}
							}
							
							touchOverInterface = false;
						}
					}
				}
					
				if (!touchOverInterface)
				{
					if (Input.touchCount == 1 && !drag)
					{
						touch = Input.GetTouch(0);

						if (touch.phase == TouchPhase.Began)
						{
							Camera_Script.orthoViewAni = false;

							xRotationOld = xRotation;
							yRotationOld = yRotation;
							touchPos = Vector2.zero;
							touchLastPos = Vector2.zero;
							touchOldPos = Vector2.zero;
							touchDeltaPosition = Vector2.zero;
							dragMagnitudeX = 0;
							dragMagnitudeY = 0;
							touchPos = touch.position;
							touchOldPos = touchPos;

							isRotating = false;
						}
						else if (touch.phase == TouchPhase.Moved)
						{
							// Delta is measured from the previous frame's position and divided by
							// the screen size, so the rotation speed does not depend on
							// resolution.
							touchDeltaPosition = touch.position - touchPos;
							touchLastPos = touchPos;
							touchPos = touch.position;
							dragMagnitudeX = touchDeltaPosition.x / Screen.width;
							dragMagnitudeY = touchDeltaPosition.y / Screen.height;
						}
						else if (touch.phase == TouchPhase.Stationary)
						{
							touchLastPos = touchPos;
							touchPos = touch.position;
							dragMagnitudeX = 0;
							dragMagnitudeY = 0;
							isRotating = false;
						}
						else if (touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended)
						{
							dragMagnitudeX = 0;
							dragMagnitudeY = 0;
							isRotating = false;
						}

						// Applied every frame; the Stationary, Ended and Canceled branches zero
						// the drag values, so those frames add nothing.
						xRotation -= dragMagnitudeX * rotSpeedTouch;
						yRotation += dragMagnitudeY * rotSpeedTouch;



						// The touch threshold is 2 degrees from the angles at touch start, wider
						// than the 1-degree mouse threshold.
						if (Mathf.Abs(xRotation - xRotationOld) > 2 || Mathf.Abs(yRotation - yRotationOld) > 2)
						{
							transform.rotation = (Quaternion.AngleAxis(yRotation, Vector3.right) * Quaternion.AngleAxis(xRotation, Vector3.up));
							// touchOldPos stays at the touch-down position, so this only flags
							// rotation once the finger has moved from where it started.
							if (touchPos != touchOldPos)
							{
								isRotating = true;
								Camera_Script.allFramed = false;
								Camera_Script.antView = false;
								Camera_Script.posView = false;
								Camera_Script.latView = false;
								Camera_Script.medView = false;
								Camera_Script.supView = false;
								Camera_Script.infView = false;
							}
						}
					}
					else if (Input.touchCount > 1)
					{
						drag = true;
					}
					else if (Input.touchCount == 0)
					{
						drag = false;
						isRotating = false;
					}
				}
			}
		}
	}
}
