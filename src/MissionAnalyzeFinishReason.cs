/*
 * Records why a mission ended and triggers the send. A MissionManager abort, complete or fail
 * event, an application pause or a quit sets reason and runs SendMissionFinishedEvent. That method
 * lets the other analyzers save their data, passes the reason to the manager, sends, and disables
 * this component, which removes its event subscriptions until OnMissionSetup enables it again.
 */
using UnityEngine;

public class MissionAnalyzeFinishReason : MissionAnalyze
{
    string reason;

    protected override void OnEnable()
    {
        base.OnEnable();
        MissionManager.OnMissionAborted += OnMissionAborted;
        MissionManager.OnMissionCompleted += OnMissionCompleted;
        MissionManager.OnMissionFailed += OnMissionFailed;
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        MissionManager.OnMissionAborted -= OnMissionAborted;
        MissionManager.OnMissionCompleted -= OnMissionCompleted;
        MissionManager.OnMissionFailed -= OnMissionFailed;
    }

    void OnMissionAborted()
    {
        reason = "MissionAborted";
        SendMissionFinishedEvent();
    }

    void OnMissionCompleted()
    {
        reason = "MissionComplete";
        SendMissionFinishedEvent();
    }

    void OnMissionFailed()
    {
        reason = "MissionFail";
        SendMissionFinishedEvent();
    }

    protected override void OnApplicationPause(bool pause)
    {
        base.OnApplicationPause(pause);
        // Only going into pause counts as a finish; resuming does nothing.
        if (pause)
        {
            reason = "OnApplicationPause";
            SendMissionFinishedEvent();
        }
    }

    protected override void OnApplicationQuit()
    {
        reason = "OnApplicationQuit";
        SendMissionFinishedEvent();
    }

    void SendMissionFinishedEvent()
    {
        // SendMessage calls OnMissionFinished on every component of this GameObject, including
        // this class's empty override. It runs before SendData so that fps and progress are
        // already stored when the data is logged.
        SendMessage("OnMissionFinished", SendMessageOptions.DontRequireReceiver);
        manager.SaveMissionFinishReason(reason);
        manager.SendData();
        enabled = false;
    }

    public override void OnMissionFinished() { }
}
