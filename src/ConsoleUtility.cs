/// <summary>
/// Offers a static ClearConsole call whose body takes no action.
/// </summary>
public static class ConsoleUtility
{
    public static void ClearConsole()
    {
    }
}
