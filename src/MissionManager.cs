using System;

/// <summary>
/// Runs the current mission: a level sets it up, starts it and ends it, and each step raises its
/// event for the scripts that follow missions.
/// </summary>
public static class MissionManager
{
    public static event Action OnMissionSetup;
    public static event Action OnMissionStart;
    public static event Action OnMissionAborted;
    public static event Action OnMissionCompleted;
    public static event Action OnMissionFailed;

    public static bool missionInProgress;
    public static int CurrentMissionNumber;
    /// <summary>
    /// Null until a mission is set up.
    /// </summary>
    public static MissionData missionData;

    public static void SetupMission(int missionNumber, MissionData data)
    {
        CurrentMissionNumber = missionNumber;
        missionData = data;
        Raise(OnMissionSetup);
    }

    public static void StartMission()
    {
        missionInProgress = true;
        Raise(OnMissionStart);
    }

    public static void CompleteMission()
    {
        EndMission(OnMissionCompleted);
    }

    public static void FailMission()
    {
        EndMission(OnMissionFailed);
    }

    public static void AbortMission()
    {
        EndMission(OnMissionAborted);
    }

    private static void EndMission(Action missionEvent)
    {
        missionInProgress = false;
        Raise(missionEvent);
    }

    private static void Raise(Action missionEvent)
    {
        if (missionEvent != null)
            missionEvent();
    }
}
