/*
 * Four tween components drive a RectTransform's rotation, scale, size or width from a factor. Each
 * one keeps the inspector endpoints from and to, a working start and end pair, and value, the last
 * amount read or applied. SetValue reads the current amount into value and resets the working pair
 * to from and to. SetStartValue and SetEndValue put value in as the start or the end instead, so
 * value should be current before they run. ChangeValue interpolates the working pair and applies
 * the result through ObjectType.
 */
using UnityEngine;
using UnityEngine.UI;

public class XTweenRotation : XTweener
{
    public Vector3 from = new Vector3(0, 0, 0), startRotation = new Vector3(0, 0, 0);
    public Vector3 to = new Vector3(0, 0, 0), endRotation = new Vector3(0, 0, 0);
    [HideInInspector]
    public string type;
    [HideInInspector]
    public Vector3 value;

    /// <summary>
    /// Captures the current rotation and resets the working endpoints to the inspector values.
    /// </summary>
    public override void SetValue()
    {
        value = GetComponent<RectTransform>().eulerAngles;
        startRotation = from;
        endRotation = to;
    }

    public override void ChangeValue(float factor)
    {
        // Vector3.Lerp clamps factor to 0..1 and works per component on Euler angles, so a z going
        // from 0 to 270 reaches 135 at factor 0.5.
        value = Vector3.Lerp(startRotation, endRotation, factor);
        ObjectType();
    }

    public override void ObjectType()
    {
        transform.eulerAngles = value;
    }

    public override void SetStartValue()
    {
        startRotation = value;
        endRotation = to;
    }

    public override void SetEndValue()
    {
        startRotation = from;
        endRotation = value;
    }
}

public class XTweenScale : XTweener
{
    public Vector3 from = new Vector3(1, 1, 1), startScale = new Vector3(1, 1, 1);
    public Vector3 to = new Vector3(1, 1, 1), endScale = new Vector3(1, 1, 1);
    [HideInInspector]
    public string type;
    [HideInInspector]
    public Vector3 value;

    public override void SetValue()
    {
        value = GetComponent<RectTransform>().localScale;
        startScale = from;
        endScale = to;
    }

    public override void ChangeValue(float factor)
    {
        // Scale is interpolated per axis; from 1,1,1 to 2,2,2 at factor 0.5 gives 1.5 on each
        // axis.
        value = Vector3.Lerp(startScale, endScale, factor);
        ObjectType();
    }

    public override void ObjectType()
    {
        transform.localScale = value;
    }

    public override void SetStartValue()
    {
        startScale = value;
        endScale = to;
    }

    public override void SetEndValue()
    {
        startScale = from;
        endScale = value;
    }
}

public class XTweenSize : XTweener
{
    public Vector2 from = new Vector2(100, 100), startSize = new Vector2(0, 0);
    public Vector2 to = new Vector2(0, 0), endSize = new Vector2(0, 0);
    [HideInInspector]
    public string type;
    [HideInInspector]
    public Vector2 value;

    public override void SetValue()
    {
        value = GetComponent<RectTransform>().sizeDelta;
        startSize = from;
        endSize = to;
    }

    public override void ChangeValue(float factor)
    {
        value = Vector2.Lerp(startSize, endSize, factor);
        ObjectType();
    }

    public override void ObjectType()
    {
        // Needs a RectTransform on this object; sizeDelta is the size relative to the anchors.
        GetComponent<RectTransform>().sizeDelta = value;
    }

    public override void SetStartValue()
    {
        startSize = value;
        endSize = to;
    }

    public override void SetEndValue()
    {
        startSize = from;
        endSize = value;
    }
}

public class XTweenWidth : XTweener
{
    public float from = 100, startWidth;
    public float to, endWidth;
    [HideInInspector]
    public string type;
    [HideInInspector]
    public float value;

    public override void SetValue()
    {
        value = GetComponent<RectTransform>().sizeDelta.x;
        startWidth = from;
        endWidth = to;
    }

    public override void ChangeValue(float factor)
    {
        // With from 100 and to 0, a factor of 0.25 gives a width of 75.
        value = Mathf.Lerp(startWidth, endWidth, factor);
        ObjectType();
    }
    public override void ObjectType()
    {
        // sizeDelta is a struct, so x is changed on a copy and written back, which keeps the
        // height as it was.
        var size = GetComponent<RectTransform>().sizeDelta;
        size.x = value;
        GetComponent<RectTransform>().sizeDelta = size;
    }


    public override void SetStartValue()
    {
        startWidth = value;
        endWidth = to;
    }

    public override void SetEndValue()
    {
        startWidth = from;
        endWidth = value;
    }
}
