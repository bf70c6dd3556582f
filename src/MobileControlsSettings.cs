using UnityEngine;

/// <summary>
/// The touch response curve: a stick value times its own magnitude, so it is fine near the centre
/// and full at full deflection, times that axis's touch speed.
/// </summary>
public static class MobileControlsSettings
{
    public static float touchSpeedX = 1f;
    public static float touchSpeedY = 1f;

    public static float GetTouchSpeedForXAxis(float value)
    {
        return value * Mathf.Abs(value) * touchSpeedX;
    }

    public static float GetTouchSpeedForYAxis(float value)
    {
        return value * Mathf.Abs(value) * touchSpeedY;
    }
}
