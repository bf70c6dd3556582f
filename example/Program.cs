// The host's part, in place of the engine's scenes: builds in code the objects a scene would
// hold, with their inspector values, runs frames and plays the player's input, one job at a time.
using System;
using System.Collections.Generic;
using System.Threading;
using InControl;
using PromoWindow;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

static class Program
{
    static void Main()
    {
        Application.isMobilePlatform = true;

        Console.WriteLine("== Gadgets");
        Engine.LoadScene(() =>
        {
            var player = new GameObject("Player", typeof(Hammer)).GetComponent<Hammer>();
            player.gadgets = new List<Gadget> { new Gadget { type = "Magnet" }, new Gadget { type = "RapidFire" } };
        });
        Console.WriteLine("Magnet owned: " + GadgetManager.GadgetOwned("Magnet") + ", Pigeon owned: " + GadgetManager.GadgetOwned("Pigeon"));

        Console.WriteLine("== Mission analytics");
        Engine.LoadScene(() => new GameObject("Mission Analytics", typeof(MissionAnalyticsManager),
            typeof(MissionAnalyzeFps), typeof(MissionAnalyzeProgress), typeof(MissionAnalyzeFinishReason)));
        var mission = new MissionData { targetAmount = 10, targetsLeft = 10 };
        MissionManager.SetupMission(1, mission);
        MissionManager.StartMission();
        for (int frame = 1; frame <= 300; frame++)
        {
            Engine.Frame(1 / 30f);
            if (frame % 75 == 0)
                mission.targetsLeft -= 2;
        }
        MissionManager.CompleteMission();

        Console.WriteLine("== Promo window");
        GameObject window = null;
        Engine.LoadScene(() =>
        {
            window = new GameObject("Promo Window", typeof(PromoWindowInGame));
            var windowInGame = window.GetComponent<PromoWindowInGame>()
                .Set("title", Child<Text>(window, "Title"))
                .Set("gamePosterImage", Child<Image>(window, "Poster"))
                .Set("downloadButton", Child<Button>(window, "Download"));
            new GameObject("Promo Download", typeof(PromoWindowDownload)).GetComponent<PromoWindowDownload>()
                .Set("myAndroidBundleId", "com.example.thisgame")
                .Set("myMinimumAge", 12)
                .Set("showAfterDownload", true)
                .Set("windowInGame", windowInGame);
        });
        for (int frame = 0; frame < 300 && !window.activeSelf; frame++)
        {
            Engine.Frame(0.1f);
            Thread.Sleep(10);
        }
        Sprite poster = window.transform.Find("Poster").GetComponent<Image>().sprite;
        Console.WriteLine("Window shows \"" + window.transform.Find("Title").GetComponent<Text>().text + "\", " + (poster == null ? "no poster" : "poster " + poster.rect.width + "x" + poster.rect.height));
        window.transform.Find("Download").GetComponent<Button>().onClick.Invoke();

        Console.WriteLine("== Mobile controls");
        Engine.LoadScene(() =>
        {
            var controls = new GameObject("Mobile Controls", typeof(InControlToHammerMobileControls));
            controls.GetComponent<InControlToHammerMobileControls>().clampValues = true;
            controls.GetComponent<InControlToHammerMobileControls>().useCurves = true;
            Child<RectTransform>(controls, "Touch Stick Control");
            Child<RectTransform>(controls, "Touch Track ControlRight");
        });
        InputDevice device = InputManager.ActiveDevice;
        float[] stick = { 0.2f, 0.6f, 1f };
        for (int frame = 0; frame < stick.Length; frame++)
        {
            device.RightStick.X = stick[frame];
            device.LeftStick.Y = stick[frame];
            device.Action1.SetPressed(frame == 1);
            Engine.Frame(1 / 30f);
            Console.WriteLine("Mouse X " + CrossPlatformInputManager.GetAxis("Mouse X") + ", Vertical " + CrossPlatformInputManager.GetAxis("Vertical")
                + ", Fire1 " + (CrossPlatformInputManager.GetButton("Fire1") ? "down" : "up"));
        }

        Console.WriteLine("== Tweens and gradient");
        GameObject badge = null;
        var mesh = new VertexHelper();
        Engine.LoadScene(() =>
        {
            badge = new GameObject("Badge", typeof(RectTransform), typeof(Text), typeof(XTweenScale), typeof(XGradient));
            badge.GetComponent<XTweenScale>().to = new Vector3(2, 2, 1);
            badge.GetComponent<XGradient>().Set("topColor", new Color32(255, 200, 0, 255)).Set("bottomColor", new Color32(200, 0, 0, 255));
        });
        for (int frame = 0; frame < 4; frame++)
        {
            Engine.Frame(0.25f);
            Console.WriteLine("Badge scale " + badge.transform.localScale);
        }
        var quad = new List<UIVertex>();
        foreach (float y in new[] { -50f, 50f, 50f, 50f, -50f, -50f })
            quad.Add(new UIVertex { position = new Vector3(0, y, 0), color = Color.white });
        mesh.AddUIVertexTriangleStream(quad);
        badge.GetComponent<XGradient>().ModifyMesh(mesh);
        mesh.GetUIVertexStream(quad);
        Console.WriteLine("Gradient bottom " + quad[0].color + ", top " + quad[1].color);

        Console.WriteLine("== Localized UI");
        GameObject title = null, flag = null;
        Engine.LoadScene(() =>
        {
            title = new GameObject("Title", typeof(Text), typeof(XLocalize));
            title.GetComponent<XLocalize>().Key = "Title";
            flag = new GameObject("Flag", typeof(Image), typeof(XLocalize));
            flag.GetComponent<XLocalize>().Key = "Flag";
        });
        Sprite flagSprite = flag.GetComponent<Image>().sprite;
        Console.WriteLine("Title \"" + title.GetComponent<Text>().text + "\", flag " + flagSprite.rect.width + "x" + flagSprite.rect.height);
    }

    /// <summary>A child object holding one component, as a scene's hierarchy does.</summary>
    static T Child<T>(GameObject parent, string name) where T : Component
    {
        var child = new GameObject(name, typeof(T));
        child.transform.SetParent(parent.transform);
        return child.GetComponent<T>();
    }
}
