/// <summary>
/// Kinds of reward: unlimited ammo, unlimited explosives or god mode.
/// </summary>
public enum RewardType
{
    UnlimitedAmmo, 
    UnlimitedExplosive, 
    GodMode
}
