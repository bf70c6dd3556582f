using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Same pattern as the tweens in XAnim.cs, applied to the Graphic's colour.
/// </summary>
public class XTweenColor : XTweener
{
    public Color from = Color.white, startColor = Color.white;
    public Color to = Color.white, endColor = Color.white;
    [HideInInspector]
    public string type;
    [HideInInspector]
    public Color value;

    public override void SetValue()
    {
        value = GetComponent<Graphic>().color;
        startColor = from;
        endColor = to;
    }

    public override void ChangeValue(float factor)
    {
        value = Color.Lerp(startColor, endColor, factor);
        ObjectType();
    }

    public override void ObjectType()
    {
        GetComponent<Graphic>().color = value;
    }

    public override void SetStartValue()
    {
        startColor = value;
        endColor = to;
    }

    public override void SetEndValue()
    {
        startColor = from;
        endColor = value;
    }
}
