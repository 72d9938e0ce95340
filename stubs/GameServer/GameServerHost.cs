// Stand-in for the game's online server: a small HTTP/1.1 server on 127.0.0.1 (one request per
// connection). Routes, by path whatever host the request names (the engine's host map sends the
// scripts' fixed addresses here, path kept):
//   POST /game/savegame.php             MultiGameOver's result post: stores the game
//   POST /manvsmissiles/gamerequest.php MultiPregame's match request: another player's game
//   any request for host checkip.dyndns.org (as the http_proxy of GetIpAddress): the caller's address
//   any other GET                       200 with a small HTML page (CheckNetConn's connection check)
using System.Net;
using System.Net.Sockets;
using System.Text;



public static class GameServerHost
{
    /// <summary>
    /// Starts the server on 127.0.0.1:port (0 picks a free port: see Port); a gamesFile keeps the
    /// stored games in that JSON file as well.
    /// </summary>
    public static RunningGameServer Start(int port, string gamesFile)
    {
        return new RunningGameServer(port, new GameStore(gamesFile));
    }
}

public sealed class RunningGameServer : IDisposable
{
    const string PageHtml =
        "<!DOCTYPE html><html itemscope itemtype=\"https://schema.org/WebPage\"><head><title>Game server stand-in</title></head>" +
        "<body>Connected.</body></html>";

    readonly TcpListener listener;
    readonly CancellationTokenSource stop = new();
    public GameStore Store { get; }
    public int Port { get; }
    /// <summary>Set to get one line a request (the console program prints them).</summary>
    public Action<string> Log { get; set; }

    internal RunningGameServer(int port, GameStore store)
    {
        Store = store;
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Port = ((IPEndPoint)listener.LocalEndpoint).Port;
        _ = AcceptLoop();
    }

    public void Dispose()
    {
        stop.Cancel();
        listener.Stop();
    }

    async Task AcceptLoop()
    {
        while (!stop.IsCancellationRequested)
        {
            TcpClient client;
            try { client = await listener.AcceptTcpClientAsync(stop.Token); }
            catch (Exception) { return; }
            _ = Task.Run(() => Serve(client));
        }
    }

    async Task Serve(TcpClient client)
    {
        using (client)
        {
            try
            {
                client.ReceiveTimeout = 10000;
                NetworkStream net = client.GetStream();
                var request = await HttpRequest.Read(net);
                if (request == null) return;
                var from = ((IPEndPoint)client.Client.RemoteEndPoint).Address;
                if (from.IsIPv4MappedToIPv6) from = from.MapToIPv4();
                var (status, type, body) = Route(request, from);
                Log?.Invoke($"{request.Method} {request.Target} -> {status} {(body.Length > 60 ? body[..60] + "..." : body)}");
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                string head = $"HTTP/1.1 {status} {Reason(status)}\r\nContent-Type: {type}; charset=utf-8\r\n" +
                              $"Content-Length: {bytes.Length}\r\nConnection: close\r\n\r\n";
                await net.WriteAsync(Encoding.ASCII.GetBytes(head));
                await net.WriteAsync(bytes);
                await net.FlushAsync();
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is FormatException)
            {
                Log?.Invoke("bad request: " + e.Message);
            }
        }
    }

    (int status, string type, string body) Route(HttpRequest r, IPAddress from)
    {
        if (r.Host.Equals("checkip.dyndns.org", StringComparison.OrdinalIgnoreCase))
            return (200, "text/html", "<html><head><title>Current IP Check</title></head><body>Current IP Address: " + from + "</body></html>");
        if (r.Method == "POST" && r.Path == "/game/savegame.php")
            return (200, "text/plain", Store.Save(r.Form(), from));
        if (r.Method == "POST" && r.Path == "/manvsmissiles/gamerequest.php")
            return (200, "text/plain", Store.Match(r.Form(), from));
        if (r.Method == "GET")
            return (200, "text/html", PageHtml);
        return (404, "text/plain", "not found");
    }

    static string Reason(int status) => status == 200 ? "OK" : "Not Found";
}

/// <summary>One parsed request: method, target (origin or absolute form), headers, body.</summary>
sealed class HttpRequest
{
    public string Method = "", Target = "", Host = "", Path = "/";
    public Dictionary<string, string> Headers = new(StringComparer.OrdinalIgnoreCase);
    public byte[] Body = Array.Empty<byte>();

    public static async Task<HttpRequest> Read(NetworkStream net)
    {
        var reader = new ByteReader(net);
        string first = await reader.Line();
        if (string.IsNullOrEmpty(first)) return null;
        string[] parts = first.Split(' ');
        if (parts.Length < 2) throw new FormatException("request line: " + first);
        var r = new HttpRequest { Method = parts[0].ToUpperInvariant(), Target = parts[1] };
        for (string line = await reader.Line(); !string.IsNullOrEmpty(line); line = await reader.Line())
        {
            int colon = line.IndexOf(':');
            if (colon > 0) r.Headers[line[..colon].Trim()] = line[(colon + 1)..].Trim();
        }

        if (Uri.TryCreate(r.Target, UriKind.Absolute, out Uri abs) && (abs.Scheme == "http" || abs.Scheme == "https"))
        {
            r.Host = abs.Host;
            r.Path = abs.AbsolutePath;
        }
        else
        {
            r.Host = r.Headers.GetValueOrDefault("Host", "").Split(':')[0];
            int q = r.Target.IndexOf('?');
            r.Path = q < 0 ? r.Target : r.Target[..q];
        }

        if (r.Headers.TryGetValue("Content-Length", out string len) && int.TryParse(len, out int n) && n > 0)
        {
            r.Body = await reader.Bytes(n);
        }
        return r;
    }

    /// <summary>The posted form (url-encoded, as WWWForm and curl -d send it).</summary>
    public Dictionary<string, string> Form()
    {
        var form = new Dictionary<string, string>();
        foreach (string pair in Encoding.UTF8.GetString(Body).Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            int eq = pair.IndexOf('=');
            string name = eq < 0 ? pair : pair[..eq];
            string value = eq < 0 ? "" : pair[(eq + 1)..];
            form[Unescape(name)] = Unescape(value);
        }
        return form;
    }

    static string Unescape(string s) => Uri.UnescapeDataString(s.Replace('+', ' '));
}

/// <summary>Reads CRLF lines and counted bytes from a stream, buffering what it has read ahead.</summary>
sealed class ByteReader
{
    readonly Stream stream;
    readonly byte[] buffer = new byte[8192];
    int start, end;

    public ByteReader(Stream stream) { this.stream = stream; }

    async Task<bool> Fill()
    {
        if (start < end) return true;
        start = 0;
        end = await stream.ReadAsync(buffer);
        return end > 0;
    }

    public async Task<string> Line()
    {
        var line = new MemoryStream();
        while (await Fill())
        {
            byte c = buffer[start++];
            if (c == '\n') break;
            if (c != '\r') line.WriteByte(c);
            if (line.Length > 65536) throw new FormatException("line too long");
        }
        return Encoding.UTF8.GetString(line.ToArray());
    }

    public async Task<byte[]> Bytes(int count)
    {
        var result = new byte[count];
        int got = 0;
        while (got < count)
        {
            if (!await Fill()) throw new IOException("connection closed before the body ended");
            int n = Math.Min(count - got, end - start);
            Array.Copy(buffer, start, result, got, n);
            start += n;
            got += n;
        }
        return result;
    }
}
