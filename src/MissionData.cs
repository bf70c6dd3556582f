using System;

/// <summary>
/// The current mission's targets: how many it has and how many are still left.
/// </summary>
[Serializable]
public class MissionData
{
    public int targetAmount;
    public int targetsLeft;
}
