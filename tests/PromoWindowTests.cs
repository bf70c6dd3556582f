/*
 * Tests the promo window flow: PromoWindowDownload fetches a game list and posters from the host
 * named in WWW_HOST, filters the games, and PromoWindowInGame shows one and opens its store page.
 * A loopback HTTP server answers with fixed bytes, and RunFrames pumps engine frames with short
 * sleeps until a condition holds while the download talks to it. The constructor resets the static
 * PromoWindowData, so one test's games are not seen by the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using PromoWindow;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PromoWindowTests : EngineTest
{
    private PromoWindowInGame window;
    private Text title;
    private Image poster;
    private Button button;

    public PromoWindowTests()
    {
        PromoWindowData.Games = new List<PromoWindowGameData>();
        PromoWindowData.showCount = 0;
        PromoWindowData.CurrentIdx = 0;
    }

    /// <summary>The scene: the window (active at start, as it should be) and the download.</summary>
    private void Load()
    {
        Engine.LoadScene(() =>
        {
            title = new GameObject("Title", typeof(Text)).GetComponent<Text>();
            poster = new GameObject("Poster", typeof(Image)).GetComponent<Image>();
            button = new GameObject("Download", typeof(Button)).GetComponent<Button>();
            window = new GameObject("Promo Window", typeof(PromoWindowInGame)).GetComponent<PromoWindowInGame>()
                .Set("title", title).Set("gamePosterImage", poster).Set("downloadButton", button);
            // The app's own bundle id com.this and minimum age 12 are what the first test's
            // expected filtering is worked out from.
            new GameObject("Promo Download", typeof(PromoWindowDownload)).GetComponent<PromoWindowDownload>()
                .Set("myAndroidBundleId", "com.this").Set("myMinimumAge", 12).Set("showAfterDownload", true).Set("windowInGame", window);
        });
    }

    private void RunFrames(Func<bool> until)
    {
        // At most 500 frames of 0.1 s with a 10 ms sleep each, so a wait ends after at least five
        // seconds of real time and the assertions then fail instead of the test hanging.
        for (int frame = 0; frame < 500 && !until(); frame++)
        {
            Engine.Frame(0.1f);
            Thread.Sleep(10);
        }
    }

    [Fact]
    public void ShowsAnAllowedGameAndOpensItsStorePage()
    {
        // Expected to keep only Kept 1 and Kept 2: This has the app's own bundle id, Blank an
        // empty one, and Grown-up's minimum age of 16 is above the app's 12, while Kept 1 at
        // exactly 12 stays.
        const string list = @"{""Items"": [
            {""title"": ""Kept 1"", ""bundleID"": ""com.kept1"", ""pictureName"": ""1.png"", ""minimumAge"": 12},
            {""title"": ""This"", ""bundleID"": ""com.this"", ""pictureName"": ""1.png"", ""minimumAge"": 3},
            {""title"": ""Blank"", ""bundleID"": """", ""pictureName"": ""1.png"", ""minimumAge"": 3},
            {""title"": ""Kept 2"", ""bundleID"": ""com.kept2"", ""pictureName"": ""missing.png"", ""minimumAge"": 3},
            {""title"": ""Grown-up"", ""bundleID"": ""com.grownup"", ""pictureName"": ""1.png"", ""minimumAge"": 16}]}";
        // A 32-pixel-wide image, served as 1.png, which the poster width assertion relies on.
        byte[] image = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Resources/Localization/Images/flag_en.png"));
        using (var server = new LoopbackServer(new Dictionary<string, byte[]>
        {
            ["/game_data_android.json"] = Encoding.UTF8.GetBytes(list), ["/1.png"] = image,
        }))
        {
            // The download is expected to build its URLs from this variable, here the server's
            // address ending in a slash.
            Environment.SetEnvironmentVariable("WWW_HOST", server.Url);
            Load();
            RunFrames(() => window.gameObject.activeSelf);
        }

        Assert.Equal(new[] { "Kept 1", "Kept 2" }, PromoWindowData.Games.Select(game => game.title));
        Assert.True(window.gameObject.activeSelf);
        // Which kept game is shown is not fixed, so the shown one is found by the displayed title.
        PromoWindowGameData shown = PromoWindowData.Games.Single(game => game.title == title.text);
        Assert.Equal(32, poster.sprite.rect.width);
        // Games[1] is Kept 2, whose missing.png the server answers with 404.
        Assert.Null(PromoWindowData.Games[1].sprite);
        // Clicking Download is expected to log the market URL for the shown game's bundle id and
        // an analytics event with button=Confirm; cancelling logs button=Cancel.
        button.onClick.Invoke();
        Assert.Contains("OpenURL market://details?id=" + shown.bundleID, log.ToString());
        Assert.Contains("button=Confirm", log.ToString());
        window.OnPromoWindowCancel();
        Assert.Contains("button=Cancel", log.ToString());

        // Activating the window again after it has been answered is expected to leave it inactive.
        window.gameObject.SetActive(true);
        Assert.False(window.gameObject.activeSelf);
    }

    [Fact]
    public void UnreachableServerLeavesTheListEmptyAndTheWindowHidden()
    {
        // Nothing listens on loopback port 1, so the request fails and the test waits for the
        // logged json conversion error.
        Environment.SetEnvironmentVariable("WWW_HOST", "http://127.0.0.1:1");
        Load();
        RunFrames(() => log.ToString().Contains("error converting json"));
        // Twenty more frames give the window time to appear, so its staying hidden is meaningful.
        for (int frame = 0; frame < 20; frame++)
            Engine.Frame(0.1f);

        Assert.Contains("error converting json", log.ToString());
        Assert.Empty(PromoWindowData.Games);
        Assert.False(window.gameObject.activeSelf);
    }

    [Fact]
    public void JsonHelperRoundTripsTheGames()
    {
        var games = new[] { new PromoWindowGameData { title = "A", bundleID = "com.a", pictureName = "a.png", minimumAge = 7 } };
        PromoWindowGameData back = JsonHelper.FromJson<PromoWindowGameData>(JsonHelper.ToJson(games)).Single();
        Assert.Equal(("A", "com.a", "a.png", 7), (back.title, back.bundleID, back.pictureName, back.minimumAge));
    }

    /// <summary>Serves the given paths on a free loopback port.</summary>
    private sealed class LoopbackServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        public readonly string Url;

        public LoopbackServer(Dictionary<string, byte[]> files)
        {
            // Port 0 makes the system pick a free port; the probe is stopped so that HttpListener
            // can bind that same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            listener.Prefixes.Add(Url);
            listener.Start();
            // Serves requests on a background task until Dispose closes the listener.
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context = await listener.GetContextAsync();
                    context.Response.StatusCode = files.TryGetValue(context.Request.Url.AbsolutePath, out byte[] body) ? 200 : 404;
                    // body is null when the path is not in the table, and the 404 goes out with an
                    // empty body.
                    if (body != null)
                        await context.Response.OutputStream.WriteAsync(body);
                    context.Response.Close();
                }
            });
        }

        public void Dispose() => listener.Close();
    }
}
