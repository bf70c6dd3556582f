/*
 * Drives MissionManager's setup, start and end calls and the frame loop against a scene holding
 * MissionAnalyticsManager and its three analyzers, then checks the one summary line per mission
 * that the analytics service writes to the captured log: fps buckets, a progress step and the
 * reason the mission finished.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MissionAnalyticsTests : EngineTest
{
    private MissionAnalyticsManager manager;

    public MissionAnalyticsTests()
    {
        Engine.LoadScene(() => manager = new GameObject("Mission Analytics", typeof(MissionAnalyticsManager),
            typeof(MissionAnalyzeFps), typeof(MissionAnalyzeProgress), typeof(MissionAnalyzeFinishReason)).GetComponent<MissionAnalyticsManager>());
    }

    /// <summary>
    /// Counts the summary lines the log holds for one mission name, such as Mission3.
    /// </summary>
    private int Events(string mission) => Regex.Matches(log.ToString(), "Analytics event " + mission + ":").Count;

    [Fact]
    public void CompletedMissionSendsOneSummary()
    {
        var data = new MissionData { targetAmount = 10, targetsLeft = 10 };
        MissionManager.SetupMission(3, data);
        MissionManager.StartMission();
        // 108 frames of 1/12 s are nine seconds at 12 fps, so both the average and the low fps are
        // expected in the 10-15 bucket.
        for (int frame = 0; frame < 9 * 12; frame++)
            Engine.Frame(1 / 12f);
        // 7 of 10 targets hit is 70%, which is expected to be reported as progress=60, the step of
        // twenty below it.
        data.targetsLeft = 3;
        MissionManager.CompleteMission();

        Assert.Contains("Analytics event Mission3: avg_fps=10-15, low_fps=10-15, progress=60, finished=MissionComplete", log.ToString());
        // Quitting after the mission has completed must not send a second summary.
        Engine.ApplicationQuit();
        Assert.Equal(1, Events("Mission3"));
    }

    [Fact]
    public void PauseEndsTheMissionButResumingDoesNot()
    {
        MissionManager.SetupMission(4, new MissionData { targetAmount = 10, targetsLeft = 10 });
        MissionManager.StartMission();
        Engine.Frame(0.1f);
        // A pause call with false is a resume and must send nothing; only true ends the mission,
        // with OnApplicationPause as the reason.
        Engine.ApplicationPause(false);
        Assert.Equal(0, Events("Mission4"));
        Engine.ApplicationPause(true);
        Assert.Contains("Mission4: avg_fps=", log.ToString());
        Assert.Contains("finished=OnApplicationPause", log.ToString());
    }

    [Fact]
    public void ProgressBelowTwentyPercentIsZeroAndAllTargetsAHundred()
    {
        // One of ten targets hit is 10%, below twenty, so progress is expected as 0, while the
        // next mission with every target hit expects 100.
        MissionManager.SetupMission(5, new MissionData { targetAmount = 10, targetsLeft = 9 });
        MissionManager.StartMission();
        MissionManager.AbortMission();
        MissionManager.SetupMission(6, new MissionData { targetAmount = 10, targetsLeft = 0 });
        MissionManager.StartMission();
        MissionManager.FailMission();

        Assert.Contains("progress=0, finished=MissionAborted", log.ToString());
        Assert.Contains("progress=100, finished=MissionFail", log.ToString());
    }

    [Fact]
    public void FpsBucketsAreHalfOpenAndNothingIsSentWithoutANumber()
    {
        // With no mission number saved, SendData is expected to log nothing.
        manager.SendData();
        Assert.DoesNotContain("Analytics event", log.ToString());

        manager.SaveMissionNumber(50);
        // Going by the expected buckets, 5.0 is the average and 4.99 the low value: 5.0 lands in
        // 5-10 and 4.99 in 0-5, so each bucket includes its lower bound.
        manager.SaveFps(0, 5.0f, 4.99f);
        manager.SendData();
        manager.SaveMissionNumber(51);
        // Expected: an average of 100 leaves avg_fps empty, and a low of 99.9 falls in the
        // open-ended top bucket 25-n.
        manager.SaveFps(0, 100f, 99.9f);
        manager.SendData();

        Assert.Contains("Mission50: avg_fps=5-10, low_fps=0-5", log.ToString());
        Assert.Contains("Mission51: avg_fps=, low_fps=25-n", log.ToString());
    }
}
