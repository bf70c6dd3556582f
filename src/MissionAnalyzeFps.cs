/*
 * Samples frame rate during a mission with a coroutine that starts on OnMissionStart and stops
 * when the component is disabled. When the mission finishes, it hands the latest, average and
 * lowest values to the manager and disables itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MissionAnalyzeFps : MissionAnalyze
{
    public float fps;
    public float fpsAvg;
    /// <summary>
    /// Starting at 60 means the lowest value can only drop. A run that never goes under 60 reports
    /// 60.
    /// </summary>
    public float fpsLowest = 60;
    private IEnumerator fpsCounterCor;

    private bool isFpsCountEnabled = true;
    private WaitForSeconds tenthOfSecond = new WaitForSeconds(0.1f);

    protected override void Awake()
    {
        base.Awake();
        fpsCounterCor = FpsCounter();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        MissionManager.OnMissionStart += OnMissionStart;
    }

    protected override void OnDisable()
    {
        MissionManager.OnMissionStart -= OnMissionStart;
        StopCoroutine(fpsCounterCor);
    }

    private void OnMissionStart()
    {
        StartCoroutine(fpsCounterCor);
    }

    IEnumerator FpsCounter()
    {
        fps = 0;
        fpsAvg = 0;
        fpsLowest = 60;
        // The one-second wait skips the first frames after the start.
        yield return new WaitForSeconds(1.0f);

        while (isFpsCountEnabled)
        {
            // Samples are taken only at normal time scale. Otherwise the loop just polls once per
            // second.
            if (Time.timeScale == 1f)
            {
                // This is the average since application start, not since the mission began. For
                // example, 3000 frames over 100 seconds gives 30.
                fpsAvg = Time.frameCount / Time.time;
                yield return tenthOfSecond;
                // Gives the instantaneous rate of the last frame; a deltaTime of 0.02 gives 50.
                fps = 1f / Time.deltaTime;
                // The minimum is tracked only after 8 seconds since level load and while a mission
                // is running, which keeps load-time hitches out of it.
                if (fps < fpsLowest && Time.timeSinceLevelLoad > 8 && MissionManager.missionInProgress)
                {
                    fpsLowest = fps;
                }
            }
            else
            {
                yield return new WaitForSeconds(1f);
            }
        }
    }

    public override void OnMissionFinished()
    {
        manager.SaveFps(fps, fpsAvg, fpsLowest);
        enabled = false;
    }
}
