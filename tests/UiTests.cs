/*
 * Exercises the UI scripts: XTweenScale and XTweenWidth advanced by engine frames, XGradient's
 * vertex colouring called directly on a VertexHelper, and XLocalize filling Text, Image and
 * RawImage from keys by the end of scene load. The log captured by EngineTest shows the message
 * for an unknown key.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UiTests : EngineTest
{
    [Fact]
    public void ScaleTweenStandsHalfwayAtHalfTimeAndEndsOnTo()
    {
        GameObject badge = null;
        Engine.LoadScene(() =>
        {
            // From the default scale of 1, the tween toward 2 is expected halfway, at 1.5, after
            // 0.5 s, and exactly on 2 after 1.5 s, a frame past its end.
            badge = new GameObject("Badge", typeof(RectTransform), typeof(XTweenScale));
            badge.GetComponent<XTweenScale>().to = new Vector3(2, 2, 2);
        });
        Engine.Frame(0.5f);
        Assert.Equal(new Vector3(1.5f, 1.5f, 1.5f), badge.transform.localScale);
        Engine.Frame(0.5f);
        Engine.Frame(0.5f);
        Assert.Equal(new Vector3(2, 2, 2), badge.transform.localScale);
    }

    [Fact]
    public void WidthTweenLeavesTheHeight()
    {
        RectTransform panel = null;
        Engine.LoadScene(() =>
        {
            panel = new GameObject("Panel", typeof(RectTransform), typeof(XTweenWidth)).GetComponent<RectTransform>();
            panel.sizeDelta = new Vector2(100, 40);
            panel.GetComponent<XTweenWidth>().to = 300;
        });
        // One 1 s frame is expected to finish the tween at width 300 while sizeDelta.y keeps 40.
        Engine.Frame(1f);
        Assert.Equal(new Vector2(300, 40), panel.sizeDelta);
    }

    private static List<UIVertex> Gradient(XGradient gradient)
    {
        var mesh = new VertexHelper();
        var vertices = new List<UIVertex>();
        // Three white vertices at y -50, 0 and 50 stand for the bottom, middle and top of the
        // mesh.
        foreach (float y in new[] { -50f, 0f, 50f })
            vertices.Add(new UIVertex { position = new Vector3(0, y, 0), color = Color.white });
        mesh.AddUIVertexTriangleStream(vertices);
        gradient.ModifyMesh(mesh);
        mesh.GetUIVertexStream(vertices);
        return vertices;
    }

    private static XGradient NewGradient(string name, params System.Type[] components)
    {
        var go = new GameObject(name, components);
        return go.AddComponent<XGradient>().Set("topColor", new Color32(200, 100, 50, 255)).Set("bottomColor", new Color32(0, 0, 0, 255));
    }

    [Fact]
    public void GradientRunsBottomToTopWithTheTweenedAlpha()
    {
        XGradient plain = null, faded = null, disabled = null;
        Engine.LoadScene(() =>
        {
            plain = NewGradient("Plain", typeof(Image));
            faded = NewGradient("Faded", typeof(Image), typeof(XTweenAlpha));
            faded.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
            disabled = NewGradient("Disabled", typeof(Image));
            disabled.enabled = false;
        });

        // Bottom takes bottomColor, top takes topColor and the middle their average: 200/2 = 100,
        // 100/2 = 50, 50/2 = 25.
        List<UIVertex> colours = Gradient(plain);
        Assert.Equal(new Color32(0, 0, 0, 255), colours[0].color);
        Assert.Equal(new Color32(100, 50, 25, 255), colours[1].color);
        Assert.Equal(new Color32(200, 100, 50, 255), colours[2].color);
        // With XTweenAlpha present, the Image's alpha of 0.5 is expected in place of 255: 0.5 ×
        // 255 = 127.5, which rounds to 128.
        colours = Gradient(faded);
        Assert.Equal(128, colours[0].color.a);
        Assert.Equal(128, colours[2].color.a);
        // A disabled gradient is expected to leave every vertex white.
        Assert.All(Gradient(disabled), vertex => Assert.Equal(new Color32(255, 255, 255, 255), vertex.color));
    }

    private static T Localized<T>(string name, string key) where T : Component
    {
        // Called only inside LoadScene, where adding a component does not run Awake at once, so
        // Key is in place before XLocalize first runs.
        var go = new GameObject(name, typeof(T), typeof(XLocalize));
        go.GetComponent<XLocalize>().Key = key;
        return go.GetComponent<T>();
    }

    [Fact]
    public void LocalizeFillsTextImageAndRawImage()
    {
        Text title = null, unknown = null;
        Image flag = null, missing = null;
        RawImage rawFlag = null;
        Engine.LoadScene(() =>
        {
            title = Localized<Text>("Title", "Title");
            flag = Localized<Image>("Flag", "Flag");
            rawFlag = Localized<RawImage>("Raw Flag", "Flag");
            // Asks for the text key Title on an Image, which is expected to leave the sprite null.
            missing = Localized<Image>("Missing", "Title");
            // An unknown key is expected to show the key itself and to log it in quotes along with
            // the object's name.
            unknown = Localized<Text>("Unknown", "NoSuchKey");
        });

        Assert.Equal("Mission briefing", title.text);
        // The flag image is expected 32 pixels wide as a sprite and 20 high as a raw texture.
        Assert.Equal(32, flag.sprite.rect.width);
        Assert.Equal(20, rawFlag.texture.height);
        Assert.Null(missing.sprite);
        Assert.Equal("NoSuchKey", unknown.text);
        Assert.Contains("\"NoSuchKey\"", log.ToString());
        Assert.Contains("Unknown", log.ToString());
    }
}
