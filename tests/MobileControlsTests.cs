/*
 * Checks InControlToHammerMobileControls: on a mobile platform each frame copies the InControl
 * device's sticks and Action1 into the CrossPlatformInput axes and the Fire1 button, and off
 * mobile its touch children are hidden and the axes left alone. Application.isMobilePlatform is
 * set before LoadControls builds the scene.
 */
using InControl;
using UnityEngine;
using Xunit;
using static UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager;

public class MobileControlsTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets a fresh device installed as the
    /// active one.
    /// </summary>
    private readonly InputDevice device = InputManager.ActiveDevice = new InputDevice();
    private GameObject stick, track;

    private void LoadControls()
    {
        Engine.LoadScene(() =>
        {
            var controls = new GameObject("Mobile Controls", typeof(InControlToHammerMobileControls));
            controls.GetComponent<InControlToHammerMobileControls>().clampValues = true;
            controls.GetComponent<InControlToHammerMobileControls>().useCurves = true;
            // Children named as the touch controls that are expected to be hidden off mobile.
            stick = new GameObject("Touch Stick Control");
            stick.transform.SetParent(controls.transform);
            track = new GameObject("Touch Track ControlRight");
            track.transform.SetParent(controls.transform);
        });
    }

    [Fact]
    public void OnMobileSticksAndActionFeedTheVirtualInput()
    {
        Application.isMobilePlatform = true;
        LoadControls();
        // With clamping and curves on, right stick X 0.5 is expected as Mouse X 0.25 and Y 2 as
        // Mouse Y 1, while the left stick reaches Horizontal and Vertical unchanged.
        device.RightStick.X = 0.5f;
        device.RightStick.Y = 2f;
        device.LeftStick.X = -0.3f;
        device.LeftStick.Y = 0.7f;
        device.Action1.SetPressed(true);
        Engine.Frame(0.02f);

        Assert.Equal(0.25f, GetAxis("Mouse X"), 4);
        Assert.Equal(1f, GetAxis("Mouse Y"));
        Assert.Equal(-0.3f, GetAxis("Horizontal"));
        Assert.Equal(0.7f, GetAxis("Vertical"));
        Assert.True(GetButton("Fire1"));
        // Fire1 stays held while Action1 stays pressed, and reads released on the first frame
        // after it is let go.
        Engine.Frame(0.02f);
        Assert.True(GetButton("Fire1"));
        device.Action1.SetPressed(false);
        Engine.Frame(0.02f);
        Assert.False(GetButton("Fire1"));
    }

    [Fact]
    public void OffMobileTouchControlsHideAndAxesStay()
    {
        Application.isMobilePlatform = false;
        LoadControls();
        // Read before any frame, so equality afterwards shows the stick's 0.9 never reached the
        // axis.
        float before = GetAxis("Horizontal");
        device.LeftStick.X = 0.9f;
        Engine.Frame(0.02f);

        Assert.False(stick.activeSelf);
        Assert.False(track.activeSelf);
        Assert.Equal(before, GetAxis("Horizontal"));
    }
}
