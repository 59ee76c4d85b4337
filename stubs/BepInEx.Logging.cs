// Stand-in for BepInEx's log source.

namespace BepInEx.Logging;

public class ManualLogSource(string sourceName)
{
    /// <summary>
    /// Prints directly; BepInEx instead dispatches log events to its registered listeners.
    /// </summary>
    public void LogInfo(object data)
    {
        Console.WriteLine("[Info:" + sourceName + "] " + data);
    }

    public void LogError(object data)
    {
        Console.WriteLine("[Error:" + sourceName + "] " + data);
    }
}
