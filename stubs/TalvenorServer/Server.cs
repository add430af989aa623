// Stand-in for the tour's backend: the /api/gateway/* routes of the app's Refit interfaces, the OAuth token
// endpoint, the PingOne proxy and the TIU "/status" call. State lives in memory, seeded from seed.json.
// Start: dotnet run --project stubs/TalvenorServer -- --urls http://127.0.0.1:5080 [--seed path]
// In-process: TalvenorServer.Server.Start("http://127.0.0.1:PORT").
using System.Globalization;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Net.Http.Headers;

namespace TalvenorServer
{
    public static partial class Server
    {
        public static void Main(string[] args)
        {
            var urls = Arg(args, "--urls") ?? "http://127.0.0.1:5080";
            var app = Start(urls, Arg(args, "--seed"));
            Console.WriteLine($"Talvenor backend stand-in listening on {urls}");
            app.WaitForShutdown();
        }

        static string Arg(string[] args, string name)
        {
            var i = Array.IndexOf(args, name);
            return i >= 0 && i + 1 < args.Length ? args[i + 1] : null;
        }

        /// <summary>
        /// Builds, maps and starts the server on url (e.g. http://127.0.0.1:5080); returns the running app.
        /// </summary>
        public static WebApplication Start(string url, string seedFile = null)
        {
            var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
            builder.WebHost.UseUrls(url);
            builder.Logging.ClearProviders();
            var state = new State(JsonNode.Parse(File.ReadAllText(seedFile ?? Path.Combine(AppContext.BaseDirectory, "seed.json")), Json.NodeOptions).AsObject());
            builder.Services.AddSingleton(state); // tests read the state (e.g. the last SMS code) from app.Services
            var app = builder.Build();

            var open = app.MapGroup("");
            var auth = app.MapGroup("").AddEndpointFilter(async (ctx, next) =>
                state.UserOf(ctx.HttpContext) == null ? Results.Unauthorized() : await next(ctx));
            MapAccount(open, auth, state);
            MapTour(open, auth, state);
            MapContent(open, auth, state);
            app.StartAsync().GetAwaiter().GetResult();
            return app;
        }

        // ---- helpers shared by the route files ----

        static IResult Ok(JsonNode node) => Results.Text(node?.ToJsonString(Json.WriteOptions) ?? "null", "application/json");

        /// <summary>{"Content": content, "Data": data}, the envelope of nearly every response.</summary>
        static IResult Env(JsonNode content, JsonNode data) => Ok(new JsonObject { ["Content"] = content, ["Data"] = data });

        static string Q(HttpRequest req, string key) => req.Query[key].FirstOrDefault();

        static async Task<JsonNode> Body(HttpRequest req) =>
            JsonNode.Parse(await new StreamReader(req.Body).ReadToEndAsync(), Json.NodeOptions);

        /// <summary>
        /// Fields and files of a multipart body, walking nested multipart parts (the TIU call wraps its form in one).
        /// </summary>
        static async Task<Dictionary<string, byte[]>> Multipart(HttpRequest req)
        {
            var parts = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
            async Task Walk(Stream body, string contentType)
            {
                var boundary = HeaderUtilities.RemoveQuotes(MediaTypeHeaderValue.Parse(contentType).Boundary).Value;
                var reader = new MultipartReader(boundary, body);
                for (var section = await reader.ReadNextSectionAsync(); section != null; section = await reader.ReadNextSectionAsync())
                {
                    if (section.ContentType?.StartsWith("multipart/", StringComparison.OrdinalIgnoreCase) == true)
                        await Walk(section.Body, section.ContentType);
                    else if (ContentDispositionHeaderValue.TryParse(section.ContentDisposition, out var cd))
                    {
                        using var ms = new MemoryStream();
                        await section.Body.CopyToAsync(ms);
                        parts[HeaderUtilities.RemoveQuotes(cd.Name).Value ?? ""] = ms.ToArray();
                    }
                }
            }
            await Walk(req.Body, req.ContentType);
            return parts;
        }
    }

    /// <summary>JSON conventions of the app's models.</summary>
    static class Json
    {
        public static readonly JsonNodeOptions NodeOptions = new() { PropertyNameCaseInsensitive = true };
        public static readonly JsonSerializerOptions WriteOptions = new() { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        /// <summary>ISO 8601 without offset, the format the app's date converters read.</summary>
        public static string Date(DateTime d) => d.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);

        public static JsonNode Date(DateTime? d) => d.HasValue ? Date(d.Value) : null;

        public static string Str(this JsonNode n, string key) => n?[key] is JsonValue v ? (v.TryGetValue(out string s) ? s : v.ToJsonString().Trim('"')) : null;

        public static int? Int(this JsonNode n, string key)
        {
            if (n?[key] is not JsonValue v) return null;
            if (v.TryGetValue(out int i)) return i;
            if (v.TryGetValue(out double d)) return (int)d;
            return int.TryParse(v.TryGetValue(out string s) ? s : null, out i) ? i : null;
        }

        public static double? Num(this JsonNode n, string key) =>
            n?[key] is JsonValue v && v.TryGetValue(out double d) ? d : null;

        public static bool Bool(this JsonNode n, string key) =>
            n?[key] is JsonValue v && (v.TryGetValue(out bool b) ? b : string.Equals(v.ToString(), "true", StringComparison.OrdinalIgnoreCase));

        public static IEnumerable<JsonNode> Items(this JsonNode n, string key) => (n?[key] as JsonArray)?.Where(x => x != null) ?? Enumerable.Empty<JsonNode>();

        public static bool Is(this string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        public static JsonArray Array(IEnumerable<JsonNode> items) => new(items.Select(i => i?.DeepClone()).ToArray());

        /// <summary>Copy of o with the given fields set.</summary>
        public static JsonObject With(this JsonNode o, JsonObject fields)
        {
            var copy = o?.DeepClone().AsObject() ?? new JsonObject();
            foreach (var (k, v) in fields) copy[k] = v?.DeepClone();
            return copy;
        }
    }

    /// <summary>
    /// The backend's data: the seed with its relative dates made absolute, plus tokens, one-time codes and logs.
    /// </summary>
    public partial class State
    {
        public readonly object Lock = new();
        public readonly JsonObject Seed;
        public readonly JsonObject Settings;
        public readonly List<JsonObject> Players, Users, Events, Entries, Receipts, Activity = new();
        public readonly Dictionary<string, string> Tokens = new(), RefreshTokens = new();
        public readonly DateTime Today = Now.Date;

        /// <summary>The tour's clock: deadlines and entry times are New York times, as the app reads them.</summary>
        public static DateTime Now => TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.UtcNow, "America/New_York");
        public readonly DateTime Monday;

        public State(JsonObject seed)
        {
            Seed = seed;
            Settings = seed["settings"].AsObject();
            Monday = Today.AddDays(-(((int)Today.DayOfWeek + 6) % 7));
            Players = List("players");
            Events = List("events");
            foreach (var e in Events) Dates(e);
            Users = List("users").Select(NewUser).ToList();
            Entries = new List<JsonObject>();
            foreach (var e in List("entries"))
                SaveEntry(e.Str("playerId"), Event(e.Int("eventId") ?? 0), e.Str("matchType"), e.Str("status"), e.Int("choice"), e.Int("within"),
                    e.Bool("useProtectedRanking"), e.Str("partnerId"), false, false, Today.AddDays(e.Int("inDays") ?? 0).AddHours(9), "Seed");
            Receipts = List("receipts");
        }

        List<JsonObject> List(string key) => Seed.Items(key).Select(n => n.DeepClone().AsObject()).ToList();

        public DateTime InDays(JsonNode n, string key) => Today.AddDays(n.Int(key) ?? 0);

        /// <summary>Event date from its week and the deadlines that follow from it (all in local time).</summary>
        void Dates(JsonObject e)
        {
            var start = Monday.AddDays(7 * (e.Int("week") ?? 0));
            e["EventYear"] = start.Year;
            e["EventDate"] = Json.Date(start);
            e["EventEndDate"] = Json.Date(start.AddDays(6));
            e["MainDrawEventType"] = e.Str("EventType");
            e["EventLocation"] = $"{e.Str("EventCity")}, {e.Str("EventCountry")}";
            e["SglEntryDeadline"] = Json.Date(start.AddDays(-21).AddHours(12));
            e["QualyDrawSglEntryDeadline"] = e.Str("SglEntryDeadline");
            e["DblEntryDeadline"] = Json.Date(start.AddDays(-7).AddHours(12));
            e["QualyDrawDblEntryDeadline"] = e.Str("DblEntryDeadline");
            e["SglWithdrawalDeadline"] = Json.Date(start.AddDays(-4).AddHours(12));
            e["DblWithdrawalDeadline"] = Json.Date(start.AddDays(-4).AddHours(12));
            e["EventDblOnSiteDeadlinePVB"] = e.Bool("IsDblOnSite") ? Json.Date(start.AddDays(-1).AddHours(12)) : null;
            e["TournamentDisplayDate"] = $"{start:dd MMM} - {start.AddDays(6):dd MMM}".ToUpperInvariant();
            e["DetailSheetPdfUrl"] = $"https://www.players-portal.example/detailsheets/{e.Int("EventId")}.pdf";
            e["IsDetailSheetActive"] = true;
            e["PrevEventYear"] = start.Year - 1;
            // Last year's cut-offs, derived from the draw sizes.
            foreach (var (key, size, factor) in new[] { ("PrevAcceptCutoffRank", "SglDrawSize", 3), ("SglAcceptCutoffRank", "SglDrawSize", 3),
                ("PrevDrawCutoffRank", "SglDrawSize", 5), ("SglDrawCutoffRank", "SglDrawSize", 5), ("DblAcceptCutoffRank", "DblDrawSize", 6), ("DblDrawCutoffRank", "DblDrawSize", 8) })
                e[key] = ((e.Int(size) ?? 32) * factor).ToString();
        }

        /// <summary>A date field of a record; a missing one is DateTime.MinValue (long past).</summary>
        public static DateTime D(JsonNode n, string key) =>
            n.Str(key) is string v ? DateTime.Parse(v, CultureInfo.InvariantCulture) : DateTime.MinValue;

        public JsonObject Event(int id, int? year = null) =>
            Events.FirstOrDefault(e => e.Int("EventId") == id && (year == null || e.Int("EventYear") == year));

        public JsonObject Player(string id) => Players.FirstOrDefault(p => p.Str("PlayerId").Is(id));

        public JsonObject User(string userName) => Users.FirstOrDefault(u => u.Str("userName").Is(userName));

        public JsonObject UserOfPlayer(string playerId) => Users.FirstOrDefault(u => u.Str("playerId").Is(playerId));

        /// <summary>The user whose token the request carries, or null.</summary>
        public JsonObject UserOf(HttpContext ctx)
        {
            var header = ctx.Request.Headers.Authorization.ToString();
            var token = header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? header[7..].Trim() : null;
            lock (Lock) return token != null && Tokens.TryGetValue(token, out var user) ? User(user) : null;
        }

        /// <summary>A seeded user with the defaults and the account records (contact, bio, social, photo, bank) filled in.</summary>
        JsonObject NewUser(JsonObject u)
        {
            foreach (var (k, v) in Seed["userDefaults"].AsObject())
                if (!u.ContainsKey(k)) u[k] = v.DeepClone();
            var player = Player(u.Str("playerId"));
            u["firstName"] ??= player.Str("FirstName");
            u["lastName"] ??= player.Str("LastName");
            u["userId"] = "U-" + u.Str("userName");
            u["email"] ??= $"{u.Str("userName")}@players.example";
            u["tiuDate"] = Json.Date(InDays(u, "tiuInDays"));
            u["physicalExpiration"] = Json.Date(InDays(u, "physicalExpirationInDays"));
            var name = u.Str("userName");
            var wires = u.Items("tripwires").Select(w => w.ToString()).ToList();
            u["contact"] = Seed["contact"].With(new JsonObject
            {
                ["UserName"] = name, ["UserId"] = u.Str("userId"), ["EmailPersonalPrimary"] = u.Str("email"),
                ["Country"] = player?.Str("NatlId") ?? Seed["contact"].Str("Country")
            });
            u["bio"] = wires.Contains("IsBioInfoIncomplete")
                ? new JsonObject { ["UserName"] = name, ["ChildrenNumber"] = 0 }
                : Seed["bio"].With(new JsonObject { ["UserName"] = name });
            u["social"] = Seed["social"].With(new JsonObject { ["UserName"] = name });
            u["photo"] = new JsonObject
            {
                ["UserName"] = name, ["Description"] = "Headshot",
                ["PhotoBase64"] = wires.Contains("IsHeadshotMissing") ? null : Seed["headshotBase64"]?.DeepClone()
            };
            var bank = Seed["bank"].With(new JsonObject
            {
                ["PassportIssuedDate"] = Json.Date(InDays(Seed["bank"], "passportIssuedInDays")),
                ["PassportExpirationDate"] = Json.Date(InDays(Seed["bank"], "passportExpirationInDays")),
                ["UsdBankNameOnAccount"] = $"{u.Str("firstName")} {u.Str("lastName")}",
                ["EurBankNameOnAccount"] = $"{u.Str("firstName")} {u.Str("lastName")}"
            });
            // Incomplete bank details still carry the passport dates the tour holds (the app's date pickers need them).
            u["bank"] = wires.Contains("IsFinancialInfoIncomplete")
                ? new JsonObject { ["IsBankUpdatedForFirstTime"] = true, ["PassportIssuedDate"] = bank["PassportIssuedDate"].DeepClone(), ["PassportExpirationDate"] = bank["PassportExpirationDate"].DeepClone() }
                : bank;
            return u;
        }

        public static string NewId() => Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
    }
}
