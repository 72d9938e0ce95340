using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts keep static singletons, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a fresh MainScene with PlayerPrefs in a new temporary folder and drives it
// with the player's typed lines.
public abstract class GameTest : IDisposable
{
    protected readonly string dataFolder = Path.Combine(Path.GetTempPath(), "planegame-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Launch();
    }

    const string Hosts = "games.example,www.gameserver.example,www.apple.com";

    // A start of the game on the same data folder, as a player opening the app again. The
    // scripts' fixed hosts reach this machine: the given port (the server stand-in), or a closed
    // one (no connection).
    protected void Launch(int port = 0)
    {
        Environment.SetEnvironmentVariable("GAME_HOST_MAP", string.Join(",", Hosts.Split(',').Select(h => h + "=http://127.0.0.1:" + (port == 0 ? ClosedPort() : port))));
        // The store connection (static in Purchaser) and the Play Games scores outlive a scene, as
        // they would in the engine; each test starts without those of earlier tests.
        foreach (FieldInfo f in typeof(Purchaser).GetFields(BindingFlags.Static | BindingFlags.NonPublic).Where(f => !f.IsLiteral))
            f.SetValue(null, null);
        typeof(GooglePlayGames.PlayGamesPlatform).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        Engine.Reset(dataFolder);
        MainScene.Load();
        Play("wait 0.2");
    }

    protected static int ClosedPort()
    {
        using RunningGameServer gone = GameServerHost.Start(0, null);
        return gone.Port;
    }

    protected static void Play(params string[] lines)
    {
        foreach (string line in lines)
            Program.Execute(line);
    }

    protected static T Active<T>() where T : Component
    {
        return Engine.AllObjects.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    public void Dispose()
    {
        Exception[] thrown = Engine.exceptions.ToArray();
        Engine.Reset(dataFolder);
        Directory.Delete(dataFolder, true);
        Assert.Empty(thrown);
    }
}
