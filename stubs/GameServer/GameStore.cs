// Stand-in for the game's online server (multiplayer): the stored games and the matchmaking.
// Games come from MultiGameOver's result post; a match request (MultiPregame) is answered with
// another player's stored game in the form MultiPregame parses: one JSON object with the fields of
// MatchRequestDetails, wrapped in one character on each side ("[...]").
using System.Net;
using System.Text;
using System.Text.Json;



public sealed class StoredGame
{
    public int Id { get; set; }
    public string PlayerName { get; set; } = "";
    public string OpponentPlayerName { get; set; } = "";
    public string UserId { get; set; } = "";
    public string Platform { get; set; } = "";
    public string ProfilePic { get; set; } = "";
    public int PlaneId { get; set; }
    public int FinalScore { get; set; }
    /// <summary>The stored game this one was played against (the match reply's gameid).</summary>
    public string PlayedAgainstGameId { get; set; } = "";
    public string Result { get; set; } = "";
    public int BetAmount { get; set; }
    public int MissilesHit { get; set; }
    public int TotalDeaths { get; set; }
    /// <summary>Score at each second of the match, second 1 at index 0 (form fields "1sec".."60sec").</summary>
    public int[] SecondScores { get; set; } = new int[60];
    public string Country { get; set; } = "";
    public string CountryCode { get; set; } = "";
}

public sealed class GameStore
{
    readonly List<StoredGame> games = new();
    readonly string file;
    readonly object gate = new();

    public GameStore(string file)
    {
        this.file = file;
        if (file != null && File.Exists(file))
            games.AddRange(JsonSerializer.Deserialize<List<StoredGame>>(File.ReadAllText(file)) ?? new());
    }

    public IReadOnlyList<StoredGame> Games { get { lock (gate) return games.ToList(); } }

    /// <summary>The result post: stores the game; "nullerror" when it names no player.</summary>
    public string Save(Dictionary<string, string> form, IPAddress from)
    {
        string player = Field(form, "playername");
        if (player == "") return "nullerror";
        var (country, code) = CountryOf(from);
        var game = new StoredGame
        {
            PlayerName = player,
            OpponentPlayerName = Field(form, "opponentplayername"),
            UserId = Field(form, "userid"),
            Platform = Field(form, "platform"),
            ProfilePic = Field(form, "profilepic"),
            PlaneId = Number(form, "planeid"),
            FinalScore = Number(form, "finalscore"),
            PlayedAgainstGameId = Field(form, "gameid"),
            Result = Field(form, "result"),
            BetAmount = Number(form, "betamount"),
            MissilesHit = Number(form, "missileshit"),
            TotalDeaths = Number(form, "totaldeaths"),
            Country = country,
            CountryCode = code,
        };
        for (int s = 1; s <= 60; s++) game.SecondScores[s - 1] = Number(form, s + "sec");
        lock (gate)
        {
            game.Id = games.Count == 0 ? 1 : games.Max(g => g.Id) + 1;
            games.Add(game);
            if (file != null)
                File.WriteAllText(file, JsonSerializer.Serialize(games, new JsonSerializerOptions { WriteIndented = true }));
        }
        return "saved " + game.Id;
    }

    /// <summary>
    /// The match request: the latest stored game of another player (neither the same player name
    /// nor the same user id); "nomatches" when there is none, "nullerror" without a player name.
    /// </summary>
    public string Match(Dictionary<string, string> form, IPAddress from)
    {
        string player = Field(form, "playername");
        if (player == "") return "nullerror";
        string userId = Field(form, "userid");
        StoredGame opponent;
        lock (gate)
            opponent = games.LastOrDefault(g => g.PlayerName != player && (userId == "" || g.UserId != userId));
        if (opponent == null) return "nomatches";

        var buffer = new MemoryStream();
        using (var w = new Utf8JsonWriter(buffer))
        {
            w.WriteStartObject();
            w.WriteString("gameid", opponent.Id.ToString());
            w.WriteString("opponentname", opponent.PlayerName);
            w.WriteString("opponentcountry", opponent.Country);
            w.WriteString("opponentcountrycode", opponent.CountryCode);
            w.WriteString("opponentprofilepic", opponent.ProfilePic);
            w.WriteNumber("opponentplaneid", opponent.PlaneId);
            w.WriteNumber("missileshit", opponent.MissilesHit);
            w.WriteNumber("totaldeaths", opponent.TotalDeaths);
            w.WriteString("playercountrycode", CountryOf(from).code);
            w.WriteNumber("finalscore", opponent.FinalScore);
            for (int s = 1; s <= 60; s++) w.WriteNumber("sec" + s, opponent.SecondScores[s - 1]);
            w.WriteEndObject();
        }
        return "[" + Encoding.UTF8.GetString(buffer.ToArray()) + "]";
    }

    static string Field(Dictionary<string, string> form, string name)
    {
        return form.TryGetValue(name, out string v) ? v.Trim() : "";
    }

    static int Number(Dictionary<string, string> form, string name)
    {
        return int.TryParse(Field(form, name), out int n) ? n : 0;
    }

    /// <summary>
    /// The country of a caller's address. There is no address-to-country table here: callers on
    /// this machine or a private network are "Local network" (LAN), any other is unknown.
    /// </summary>
    static (string country, string code) CountryOf(IPAddress address)
    {
        if (address == null) return ("Unknown", "--");
        if (address.IsIPv4MappedToIPv6) address = address.MapToIPv4();
        if (IPAddress.IsLoopback(address)) return ("Local network", "LAN");
        byte[] b = address.GetAddressBytes();
        bool isPrivate = b.Length == 4 && (b[0] == 10 || (b[0] == 172 && b[1] >= 16 && b[1] < 32) || (b[0] == 192 && b[1] == 168));
        return isPrivate ? ("Local network", "LAN") : ("Unknown", "--");
    }
}
