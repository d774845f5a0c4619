using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the game as a player does: Player's scenes, the commands typed one a line. Each run starts a
// fresh engine; a new folder of saved data unless one is given.
static class Play
{
    public static string NewData() => Directory.CreateTempSubdirectory().FullName;

    public static void UseData(string data) => Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", data);

    public static string Run(string commands, string channel = "HUAWEI", string data = null)
    {
        UseData(data ?? NewData());
        return Capture(() => Host.Start(channel)) + Do(commands);
    }

    // Goes on with the game that runs.
    public static string Do(string commands) => Capture(() =>
    {
        foreach (var line in commands.Split('\n'))
            Host.Do(line);
    });

    static string Capture(Action run)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            run();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
