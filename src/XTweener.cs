using UnityEngine;

/// <summary>
/// Base of the tweens. Enabling a tween calls SetValue, then each frame ChangeValue with the
/// elapsed time over duration, up to 1; after 1 the tween disables itself.
/// </summary>
public abstract class XTweener : MonoBehaviour
{
    public float duration = 1f;
    private float elapsed;

    public abstract void SetValue();
    public abstract void ChangeValue(float factor);
    public abstract void ObjectType();
    public abstract void SetStartValue();
    public abstract void SetEndValue();

    void OnEnable()
    {
        elapsed = 0;
        SetValue();
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float factor = Mathf.Clamp01(elapsed / duration);
        ChangeValue(factor);
        if (factor >= 1)
            enabled = false;
    }
}
