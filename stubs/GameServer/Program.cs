// Stand-in for the game's online server, as a console program:
//   dotnet run --project stubs/GameServer -- <port> [games.json]
// Listens on 127.0.0.1:<port> until stopped (Ctrl+C); the routes are listed in GameServerHost.cs.
// The second argument keeps the stored games in that JSON file between runs.


if (args.Length < 1 || !int.TryParse(args[0], out int port))
{
    Console.Error.WriteLine("usage: GameServer <port> [games.json]");
    return 2;
}
using var server = GameServerHost.Start(port, args.Length > 1 ? args[1] : null);
server.Log = line => Console.WriteLine(line);
Console.WriteLine($"Game server stand-in listening on http://127.0.0.1:{server.Port}/");
var stopped = new ManualResetEventSlim();
Console.CancelKeyPress += (_, e) => { e.Cancel = true; stopped.Set(); };
AppDomain.CurrentDomain.ProcessExit += (_, _) => stopped.Set();
stopped.Wait();
return 0;
