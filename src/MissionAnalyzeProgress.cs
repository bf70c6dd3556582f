/*
 * Remembers the mission number when a mission starts. When it finishes, gives the manager that
 * number and the share of targets destroyed, rounded down to a 20 percent step.
 */
using UnityEngine;

public class MissionAnalyzeProgress : MissionAnalyze 
{
    public int currentLevel;

    protected override void OnEnable()
    {
        base.OnEnable();
        MissionManager.OnMissionStart += OnMissionStart;
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        MissionManager.OnMissionStart -= OnMissionStart;
    }

    private void OnMissionStart()
    {
        currentLevel = MissionManager.CurrentMissionNumber;
    }

    private int GetCurrentPercentProgress()
    {
        if (MissionManager.missionData == null)
        {
            Debug.Log("returning");
            return 0;
        }

        int result = 0;
        int max = MissionManager.missionData.targetAmount;
        int current = max - MissionManager.missionData.targetsLeft;
        // With targetAmount 10 and targetsLeft 3, current is 7 and percent is 70. The loop matches
        // i = 3, the range [60,80), and returns 60. A targetAmount of 0 with nothing destroyed
        // gives NaN, which matches no range and returns 0.
        float percent = (float)current / max * 100f;

        // Progress below 20 percent matches no range and returns 0. Exactly 100 percent matches i
        // = 5, the range [100,120).
        for (int i = 1; i <= 5; i++)
        {
            int minPercent = i * 20;
            int maxPercent = (i + 1) * 20;

            if (IsNumberInRange(percent, minPercent, maxPercent))
            {
                result = i;
                break;
            }
        }

        return result * 20;
    }

    bool IsNumberInRange(float x, float min, float max)
    {
        return x >= min && x < max;
    }

    public override void OnMissionFinished()
    {
        manager.SaveMissionNumber(currentLevel);
        manager.SaveMissionProgress(GetCurrentPercentProgress());
    }
}
