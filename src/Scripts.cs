/// <summary>
/// The scene's main scripts, each set by its own Awake.
/// </summary>
public static class Scripts
{
    public static Hammer hammer;
}
