/*
 * Gathers one mission's analytics from the analyzer components on the same GameObject and logs
 * them once per mission number. When MissionManager raises OnMissionSetup, the stored values are
 * cleared and the analyzers are re-enabled. The analyzers then report through the Save methods.
 * MissionAnalyzeFinishReason calls SendData last, after a broadcast has let the others save. The
 * static sendedLevels map is shared by every instance and is never emptied in this code, so a
 * repeated mission number is skipped for as long as its key stays there.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class MissionAnalyticsManager : MonoBehaviour
{
    /// <summary>
    /// Keys have the form "Mission" plus the number. Only the presence of a key is checked; the
    /// value is always true.
    /// </summary>
    public static Dictionary<string, bool> sendedLevels = new Dictionary<string, bool>();

    private int _missionNumber;
    private int _missionProgress;
    private string _missionFinishReason = string.Empty;
    private string _fps = string.Empty;
    private string _fpsAvg = string.Empty;
    private string _fpsLowest = string.Empty;

    private void OnEnable()
    {
        MissionManager.OnMissionSetup += OnMissionSetup;
    }

    private void OnDisable()
    {
        MissionManager.OnMissionSetup -= OnMissionSetup;
    }

    private void OnMissionSetup()
    {
        ClearData();
        // Each analyzer disables itself after reporting, so it has to be re-enabled for every
        // mission. GetComponent returns null when a component is missing, and then this line
        // throws.
        GetComponent<MissionAnalyzeFps>().enabled = true;
        GetComponent<MissionAnalyzeFinishReason>().enabled = true;
        GetComponent<MissionAnalyzeProgress>().enabled = true;
    }

    public void ClearData()
    {
        _missionNumber = 0;
        _missionProgress = 0;
        _missionFinishReason = string.Empty;
        _fps = string.Empty;
        _fpsAvg = string.Empty;
        _fpsLowest = string.Empty;
    }

    public void SaveMissionNumber(int missionNumber)
    {
        _missionNumber = missionNumber;
    }

    public void SaveMissionProgress(int progress)
    {
        _missionProgress = progress;
    }

    public void SaveFps(float fps, float avgFps, float lowest)
    {
        _fps =    GetFpsAnalyticsValue(fps);
        _fpsAvg = GetFpsAnalyticsValue(avgFps);
        _fpsLowest = GetFpsAnalyticsValue(lowest);
    }

    public void SaveMissionFinishReason(string reason)
    {
        _missionFinishReason = reason;
    }

    public void SendData()
    {
        // A number of 0 means no mission number was saved since ClearData, so nothing is logged.
        if (_missionNumber <= 0)
        {
            return;
        }

        string missionKey = "Mission" + _missionNumber;

        if (sendedLevels.ContainsKey(missionKey))
        {
            return;
        }

        // The key is recorded before logging, so a second finish for the same mission, such as a
        // pause followed by a quit, is dropped.
        sendedLevels.Add(missionKey, true);

        // Only the bucketed average and lowest fps are sent. The last instantaneous fps in _fps is
        // stored but not included.
        Dictionary<string, object> eventParameters = new Dictionary<string, object>();
        eventParameters.Add("avg_fps", _fpsAvg);
        eventParameters.Add("low_fps", _fpsLowest);
        eventParameters.Add("progress", _missionProgress);
        eventParameters.Add("finished", _missionFinishReason);

        StringBuilder sb = new StringBuilder();
        sb.AppendFormat("Number: {0}", _missionNumber).AppendLine();
        sb.AppendFormat("Progress: {0}", _missionProgress).AppendLine();
        sb.AppendFormat("Finish reason: {0}", _missionFinishReason).AppendLine();
        sb.AppendFormat("avg fps: {0}", _fpsAvg).AppendLine();
        sb.AppendFormat("lowest fps: {0}", _fpsLowest).AppendLine();

        AnalyticsMain.LogMissionData(missionKey, eventParameters);
    }

    /// <summary>
    /// Maps fps to a bucket label of five frames per second. For example, 12.7 fails [0,5) and
    /// [5,10), then matches [10,15) and gives "10-15". Values of 25 up to 100 give "25-n", while
    /// negative values or values of 100 and above give an empty string.
    /// </summary>
    private string GetFpsAnalyticsValue(float fps)
    {
        if (IsNumberInRange(fps, 0, 5))
        {
            return "0-5";
        }
        if (IsNumberInRange(fps, 5, 10))
        {
            return "5-10";
        }
        if (IsNumberInRange(fps, 10, 15))
        {
            return "10-15";
        }
        if (IsNumberInRange(fps, 15, 20))
        {
            return "15-20";
        }
        if (IsNumberInRange(fps, 20, 25))
        {
            return "20-25";
        }
        if (IsNumberInRange(fps, 25, 100))
        {
            return "25-n";
        }
        return string.Empty;
    }

    /// <summary>
    /// The range is half-open, so a boundary value such as 10 falls into the higher bucket.
    /// </summary>
    bool IsNumberInRange(float x, float min, float max)
    {
        return x >= min && x < max;
    }
}
