using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Same pattern as the tweens in XAnim.cs, applied to the alpha of the Graphic's colour.
/// </summary>
public class XTweenAlpha : XTweener
{
    public float from = 1, startAlpha = 1;
    public float to = 1, endAlpha = 1;
    [HideInInspector]
    public string type;
    [HideInInspector]
    public float value;

    public override void SetValue()
    {
        value = GetComponent<Graphic>().color.a;
        startAlpha = from;
        endAlpha = to;
    }

    public override void ChangeValue(float factor)
    {
        value = Mathf.Lerp(startAlpha, endAlpha, factor);
        ObjectType();
    }

    public override void ObjectType()
    {
        var color = GetComponent<Graphic>().color;
        color.a = value;
        GetComponent<Graphic>().color = color;
    }

    public override void SetStartValue()
    {
        startAlpha = value;
        endAlpha = to;
    }

    public override void SetEndValue()
    {
        startAlpha = from;
        endAlpha = value;
    }
}
