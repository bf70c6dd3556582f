using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using InControl;

public class InControlToHammerMobileControls : MonoBehaviour {


	
	
	private CrossPlatformInputManager.VirtualAxis m_HorizontalVirtualAxis; 						// Reference to the joystick in the cross platform input
	private CrossPlatformInputManager.VirtualAxis m_VerticalVirtualAxis; 						// Reference to the joystick in the cross platform input
	private string horizontalAxisName = "Mouse X"; 				// The name given to the horizontal axis for the cross platform input
	private string verticalAxisName = "Mouse Y";						// The name given to the vertical axis for the cross platform input
	
	private CrossPlatformInputManager.VirtualAxis m_HorizontalVirtualAxisMove; 						// Reference to the joystick in the cross platform input
	private CrossPlatformInputManager.VirtualAxis m_VerticalVirtualAxisMove; 						// Reference to the joystick in the cross platform input
	private string horizontalAxisNameMove = "Horizontal"; 				// The name given to the horizontal axis for the cross platform input
	private string verticalAxisNameMove = "Vertical";						// The name given to the vertical axis for the cross platform input

	public bool clampValues, useCurves;
	
	[HideInInspector]
	public CharacterInputController characterController;

	private float x,y;							// Current value of x-axis

	// Use this for initialization
	void OnEnable () {
		
		// Off mobile the touch controls are hidden and no axes are registered, so Update must
		// return early.
		if(!GameData.mobile)
		{
			 transform.Find("Touch Stick Control").gameObject.SetActive(false);
			 transform.Find("Touch Track ControlRight").gameObject.SetActive(false);
			 return;
			}
		// Unregister first so that re-enabling does not register a second axis under the same
		// name.
		CrossPlatformInputManager.UnRegisterVirtualAxis(horizontalAxisName);
		// create new axes based on axes names
		m_HorizontalVirtualAxis = new CrossPlatformInputManager.VirtualAxis(horizontalAxisName);
		
		// register the axis
		CrossPlatformInputManager.RegisterVirtualAxis(m_HorizontalVirtualAxis);
		

		CrossPlatformInputManager.UnRegisterVirtualAxis(verticalAxisName);
		// create new axes based on axes names
		m_VerticalVirtualAxis = new CrossPlatformInputManager.VirtualAxis(verticalAxisName);
		
		// register the axis
		CrossPlatformInputManager.RegisterVirtualAxis(m_VerticalVirtualAxis);
		
		
		CrossPlatformInputManager.UnRegisterVirtualAxis(horizontalAxisNameMove);
		// create new axes based on axes names
		m_HorizontalVirtualAxisMove = new CrossPlatformInputManager.VirtualAxis(horizontalAxisNameMove);
		
		// register the axis
		CrossPlatformInputManager.RegisterVirtualAxis(m_HorizontalVirtualAxisMove);
		
		
		CrossPlatformInputManager.UnRegisterVirtualAxis(verticalAxisNameMove);
		// create new axes based on axes names
		m_VerticalVirtualAxisMove = new CrossPlatformInputManager.VirtualAxis(verticalAxisNameMove);
		
		// register the axis
		CrossPlatformInputManager.RegisterVirtualAxis(m_VerticalVirtualAxisMove);	
		
	
	}

	
	// Update is called once per frame
	void Update () {
		if (!GameData.mobile)
			return;
				
		
			

		// The right stick drives the look axes, which are registered as "Mouse X" and "Mouse Y".
		x = InputManager.ActiveDevice.RightStick.X;
		y = InputManager.ActiveDevice.RightStick.Y;

		// Clamping happens before the curve, so with both flags on the curve only ever sees values
		// from -1 to 1.
		if (clampValues)
		{
			x = Mathf.Clamp(x, -1, 1);
			y = Mathf.Clamp(y, -1, 1);
		}
		if (useCurves)
		{
			// Values of 1 or more skip the curve, so full deflection passes through unchanged.
			if (x < 1)
				x = MobileControlsSettings.GetTouchSpeedForXAxis(x);

			if (y < 1)
				y = MobileControlsSettings.GetTouchSpeedForYAxis(y);
		}
		m_HorizontalVirtualAxis.Update(    x);
		m_VerticalVirtualAxis.Update(y);
		// Fire1 is only sent on press or release edges, so a button held across frames stays down.
		if(InputManager.ActiveDevice.Action1.WasPressed)
			CrossPlatformInputManager.SetButtonDown("Fire1");
		else if(InputManager.ActiveDevice.Action1.WasReleased)
			CrossPlatformInputManager.SetButtonUp("Fire1");

		// Clicking the right stick is mapped to the Action2 button.
		if(InputManager.ActiveDevice.RightStick.WasPressed)
			CrossPlatformInputManager.SetButtonDown("Action2");
		if(InputManager.ActiveDevice.RightStick.WasReleased)
			CrossPlatformInputManager.SetButtonUp("Action2");
		
		
		
		// The left stick drives the move axes without clamping or curves.
		x = InputManager.ActiveDevice.LeftStick.X;
		y = InputManager.ActiveDevice.LeftStick.Y;
		m_HorizontalVirtualAxisMove.Update(    x);
		m_VerticalVirtualAxisMove.Update(y);
		
	}
}
