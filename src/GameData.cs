using UnityEngine;

public static class GameData
{
    public static bool mobile
    {
        get { return Application.isMobilePlatform; }
    }
}
