/*
 * Base for the mission analyzers. Awake stores the scene's MissionAnalyticsManager in manager, and
 * subclasses override the empty hooks and OnMissionFinished to report their data.
 */
using UnityEngine;

public abstract class MissionAnalyze : MonoBehaviour
{
    protected MissionAnalyticsManager manager; 

    protected virtual void Awake()
    {
        manager = FindObjectOfType<MissionAnalyticsManager>();
    }

    protected virtual void OnEnable()
    {
    }

    protected virtual void OnDisable()
    {
    }

    protected virtual void OnApplicationPause(bool pause)
    {
    }

    protected virtual void OnApplicationQuit()
    {
    }

    public abstract void OnMissionFinished();
}
