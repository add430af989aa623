// Stand-in for the backend's account side: token endpoint, forgotten password, trip wires and the TIU status
// service, my account (contact, bio, social, photo, password), profile and team, the PingOne MFA proxy
// (SMS codes are printed on the console; TOTP per RFC 6238), audit trail, app health and global settings.
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace TalvenorServer
{
    public static partial class Server
    {
        static void MapAccount(RouteGroupBuilder open, RouteGroupBuilder auth, State s)
        {
            const string G = "/api/gateway";

            // ---- sign-in ----
            open.MapPost(G + "/login/token", async (HttpRequest req) =>
            {
                var form = await req.ReadFormAsync();
                lock (s.Lock)
                {
                    JsonObject user = null;
                    if (form["grant_type"] == "password")
                    {
                        user = s.User(form["UserName"]);
                        if (user == null || user.Str("password") != form["Password"]) user = null;
                    }
                    else if (form["grant_type"] == "refresh_token" && s.RefreshTokens.Remove(form["refresh_token"].ToString(), out var name))
                        user = s.User(name);
                    if (user == null)
                        return Results.BadRequest();
                    string token = State.NewId(), refresh = State.NewId();
                    s.Tokens[token] = s.RefreshTokens[refresh] = user.Str("userName");
                    var now = DateTime.UtcNow;
                    return Ok(new JsonObject
                    {
                        ["Data"] = new JsonObject
                        {
                            ["access_token"] = token, ["token_type"] = "bearer", ["expires_in"] = 86399, ["refresh_token"] = refresh,
                            ["as:client_id"] = "talvenor-app", ["userName"] = user.Str("userName"),
                            [".issued"] = now.ToString("R", CultureInfo.InvariantCulture), [".expires"] = now.AddDays(1).ToString("R", CultureInfo.InvariantCulture)
                        }
                    });
                }
            });

            open.MapGet(G + "/login/forgotpassword", (HttpRequest req) =>
            {
                var user = s.User(Q(req, "username"));
                if (user != null) Console.WriteLine($"[password] reset e-mail sent to {user.Str("email")} for {user.Str("userName")}");
                return Env(null, new JsonObject { ["ResetPasswordEmailSent"] = user != null });
            });

            // ---- trip wires and TIU ----
            auth.MapGet(G + "/login/tripwire", (HttpContext ctx) =>
            {
                var u = Me(s, ctx);
                lock (s.Lock)
                    return Ok(new JsonObject
                    {
                        ["Data"] = new JsonObject
                        {
                            ["tiuDate"] = u.Str("tiuDate"), ["PlayerPhysicalExpirationDate"] = u.Str("physicalExpiration"),
                            ["userId"] = u.Str("userId"), ["playerId"] = u.Str("playerId"), ["firstName"] = u.Str("firstName"), ["lastName"] = u.Str("lastName"),
                            ["role"] = EnumName(u.Str("role")), ["tripwires"] = new JsonArray(u.Items("tripwires").Select(w => (JsonNode)EnumName(w.ToString())).ToArray())
                        }
                    });
            });

            auth.MapGet(G + "/login/accepttermsandconditions", (HttpContext ctx) =>
            {
                ClearTripWire(s, Me(s, ctx), "IsTermsAndConditionsRequired");
                return Env(null, new JsonObject { ["isSuccess"] = true, ["errors"] = new JsonArray() });
            });

            open.MapPost("/status", async (HttpRequest req) =>
            {
                var form = await Multipart(req);
                var playerId = form.TryGetValue("player_id", out var p) ? Encoding.UTF8.GetString(p) : null;
                var user = s.Users.FirstOrDefault(u => u.Str("playerId").Is(playerId) && u["tiu"] != null) ?? s.UserOfPlayer(playerId);
                if (user == null || !form.ContainsKey("public_key") || !form.ContainsKey("signature"))
                    return Ok(new JsonObject { ["status"] = false, ["status_code"] = 404, ["error"] = "Unknown player", ["payload"] = null });
                var tiu = user["tiu"];
                string Day(string key) => tiu?[key] == null ? "false" : s.InDays(tiu, key).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                return Ok(new JsonObject
                {
                    ["status"] = true, ["status_code"] = 200, ["error"] = null,
                    ["payload"] = new JsonObject
                    {
                        ["player_status"] = tiu.Str("player_status") ?? "unknown", ["last_completed"] = Day("lastCompletedInDays"),
                        ["date_registered"] = Day("dateRegisteredInDays"), ["player_validation_data"] = new JsonObject { ["reason"] = null, ["code"] = 0 }
                    }
                });
            });

            auth.MapGet(G + "/login/savetiucompleteddate", (HttpRequest req) =>
            {
                var ok = DateTime.TryParseExact(Q(req, "dateTime"), "MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var completed);
                var users = s.Users.Where(u => u.Str("playerId").Is(Q(req, "playerId"))).ToList();
                foreach (var u in ok ? users : new())
                {
                    lock (s.Lock) u["tiuDate"] = Json.Date(completed.AddYears(2));
                    ClearTripWire(s, u, "IsTippDueDuringGracePeriod");
                    ClearTripWire(s, u, "IsTippDueAfterGracePeriod");
                }
                return Env(null, new JsonObject { ["isSuccess"] = ok && users.Any(), ["errors"] = new JsonArray() });
            });

            // ---- my account ----
            foreach (var (route, key, wire) in new[] { ("contactinfo", "contact", ""), ("bioinfo", "bio", "IsBioInfoIncomplete"), ("socialinfo", "social", "") })
            {
                auth.MapGet(G + "/myprofile/" + route, (HttpContext ctx) =>
                {
                    var u = Me(s, ctx);
                    lock (s.Lock)
                    {
                        var record = u[key].DeepClone().AsObject();
                        if (key == "contact")
                        {
                            record["PingOneUserId"] = u["mfa"].Str("pingOneUserId");
                            record["EnableMfaGlobal"] = s.Settings.Bool("enableMfaGlobal");
                            record["EnableMfaPlayer"] = u["mfa"].Bool("enabled");
                        }
                        return Env(record, null);
                    }
                });
                auth.MapPost(G + "/myprofile/" + route, async (HttpContext ctx) =>
                {
                    var u = Me(s, ctx);
                    var body = (await Body(ctx.Request)).AsObject();
                    foreach (var k in new[] { "PingOneUserId", "EnableMfaGlobal", "EnableMfaPlayer" }) body.Remove(k);
                    lock (s.Lock) u[key] = u[key].With(body).With(new JsonObject { ["UserName"] = u.Str("userName") });
                    ClearTripWire(s, u, wire);
                    return Env(new JsonObject { ["UpdateResult"] = true }, null);
                });
            }

            auth.MapGet(G + "/myprofile/photo", (HttpContext ctx) => { lock (s.Lock) return Env(Me(s, ctx)["photo"].DeepClone(), null); });

            auth.MapPost(G + "/myprofile/photo", async (HttpContext ctx) =>
            {
                var u = Me(s, ctx);
                var parts = await Multipart(ctx.Request);
                if (!parts.TryGetValue("photoStream", out var photo) || photo.Length == 0)
                    return Env(new JsonObject { ["UpdateResult"] = false }, null);
                lock (s.Lock) u["photo"]["PhotoBase64"] = Convert.ToBase64String(photo);
                ClearTripWire(s, u, "IsHeadshotMissing");
                return Env(new JsonObject { ["UpdateResult"] = true }, null);
            });

            // UpdateResult codes = PasswordResponseStatus: 0 Success, 1 NotSuccess, 2 PasswordNotMatch, 3 CurrentPasswordIncorrect.
            auth.MapPost(G + "/myprofile/changepassword", async (HttpContext ctx) =>
            {
                var u = Me(s, ctx);
                var body = await Body(ctx.Request);
                string current = body.Str("PasswordCurrent"), next = body.Str("PasswordNew");
                int result;
                lock (s.Lock)
                {
                    result = current != u.Str("password") ? 3
                        : next != body.Str("PasswordNewConfirm") ? 2
                        : string.IsNullOrEmpty(next) || next.Length < 8 || next == current ? 1 : 0;
                    if (result == 0) u["password"] = next;
                }
                if (result == 0) ClearTripWire(s, u, "IsPasswordChangeRequired");
                return Env(new JsonObject { ["UpdateResult"] = result }, null);
            });

            // ---- profile and team ----
            auth.MapGet(G + "/myprofile", (HttpContext ctx) =>
            {
                var u = Me(s, ctx);
                lock (s.Lock)
                {
                    var player = s.Player(u.Str("playerId"));
                    var year = s.Today.Year;
                    var prize = s.Receipts.Where(r => r.Str("playerId").Is(u.Str("playerId")) && s.Event(r.Int("eventId") ?? 0)?.Int("EventYear") == year)
                        .Sum(r => (r.Num("SglPrizeMoney") ?? 0) + (r.Num("DblPrizeMoney") ?? 0));
                    return Env(new JsonObject
                    {
                        ["Username"] = u.Str("userName"), ["PhotoBase64"] = u["photo"].Str("PhotoBase64"), ["Firstname"] = u.Str("firstName"),
                        ["Lastname"] = u.Str("lastName"), ["CountryCode"] = player.Str("NatlId") ?? u["contact"].Str("Country"),
                        ["Status"] = u.Str("profileStatus"), ["PrizeMoney"] = player == null ? (double?)null : prize,
                        ["Rankings"] = player?["Rankings"]?.DeepClone() ?? (player == null ? new JsonObject() : new JsonObject
                        {
                            ["SinglesPosition"] = player.Int("SinglesRank") ?? 0, ["DoublesPosition"] = player.Str("DoublesRank")
                        }),
                        ["TeamMembers"] = Json.Array(u.Items("team")), ["Currency"] = EnumName(u.Str("currency"))
                    }, null);
                }
            });

            auth.MapGet(G + "/myprofile/teammanagementoptions", () =>
            {
                var options = s.Settings["teamOptions"].DeepClone().AsObject();
                foreach (var p in options.Items("Permissions")) p.AsObject().Remove("field");
                return Env(options, null);
            });

            auth.MapPost(G + "/myprofile/addteammember", async (HttpContext ctx) =>
            {
                var body = await Body(ctx.Request);
                var u = s.User(body.Str("Username")) ?? Me(s, ctx);
                lock (s.Lock)
                {
                    var team = u["team"].AsArray();
                    if (team.Count >= (s.Settings.Int("maxTeamMembers") ?? 8))
                        return Env(new JsonObject { ["MembersFull"] = true, ["UpdateResult"] = false }, null);
                    var member = TeamMember(s, new JsonObject { ["RequestId"] = State.NewId() }, body["TeamMemberToAdd"]);
                    team.Add(member);
                    Console.WriteLine($"[team] invitation sent to {member.Str("Email")} for {u.Str("userName")}");
                    return Env(new JsonObject { ["MembersFull"] = false, ["UpdateResult"] = true }, null);
                }
            });

            auth.MapPost(G + "/myprofile/updateteammember", async (HttpContext ctx) =>
            {
                var body = await Body(ctx.Request);
                var u = s.User(body.Str("Username")) ?? Me(s, ctx);
                var change = body["TeamMemberToUpdate"];
                lock (s.Lock)
                {
                    var member = u.Items("team").FirstOrDefault(m => m.Str("RequestId") == change.Str("RequestIdToUpdate"));
                    if (member != null) TeamMember(s, member.AsObject(), change);
                    return Env(new JsonObject { ["MembersFull"] = false, ["UpdateResult"] = member != null }, null);
                }
            });

            auth.MapPost(G + "/myprofile/removeteammember", async (HttpContext ctx) =>
            {
                var body = await Body(ctx.Request);
                var u = s.User(body.Str("Username")) ?? Me(s, ctx);
                lock (s.Lock)
                {
                    var team = u["team"].AsArray();
                    var member = team.FirstOrDefault(m => m.Str("RequestId") == body["TeamMemberToRemove"].Str("RequestId"));
                    if (member != null) team.Remove(member);
                    return Env(new JsonObject { ["MembersFull"] = false, ["UpdateResult"] = member != null }, null);
                }
            });

            // ---- MFA (PingOne, proxied by the backend) ----
            auth.MapPost(G + "/pingone/createuser", async (HttpContext ctx) =>
            {
                var u = s.User((await Body(ctx.Request)).Str("UserName")) ?? Me(s, ctx);
                lock (s.Lock)
                {
                    var mfa = u["mfa"];
                    mfa["pingOneUserId"] ??= "po-" + State.NewId();
                    return Ok(new JsonObject { ["Data"] = new JsonObject { ["id"] = mfa.Str("pingOneUserId"), ["enabled"] = true, ["mfaEnabled"] = mfa.Bool("enabled") } });
                }
            });

            auth.MapGet(G + "/pingone/devices", (HttpContext ctx) =>
            {
                var u = Me(s, ctx);
                lock (s.Lock)
                {
                    var known = u["mfa"].Str("pingOneUserId") is string id && id.Is(Q(ctx.Request, "pingoneuserid"));
                    return Ok(new JsonObject { ["Data"] = Embedded(known ? u["mfa"].Items("devices") : Enumerable.Empty<JsonNode>()) });
                }
            });

            auth.MapPost(G + "/pingone/registerdevice", async (HttpContext ctx) =>
            {
                var body = await Body(ctx.Request);
                var u = s.User(body.Str("UserName")) ?? Me(s, ctx);
                var phone = (body.Str("PhoneNumber") ?? "").Replace(" ", "");
                if (!body.Str("Type").Is("SMS") || phone.Length < 9 || phone.Length > 16 || phone[0] != '+' || !phone[1..].All(char.IsDigit))
                    return Ok(new JsonObject { ["Data"] = null });
                lock (s.Lock)
                    return Ok(new JsonObject { ["Data"] = Public(AddDevice(u, new JsonObject { ["type"] = "SMS", ["status"] = "ACTIVE", ["phone"] = phone })) });
            });

            auth.MapPost(G + "/pingone/registertotp", async (HttpContext ctx) =>
            {
                var u = s.User((await Body(ctx.Request)).Str("UserName")) ?? Me(s, ctx);
                var secret = Totp.NewSecret();
                lock (s.Lock)
                {
                    var device = AddDevice(u, new JsonObject { ["type"] = "TOTP", ["status"] = "ACTIVATION_REQUIRED", ["secret"] = secret });
                    return Ok(new JsonObject
                    {
                        ["Data"] = new JsonObject
                        {
                            ["_links"] = new JsonObject { ["device.activate"] = new JsonObject { ["href"] = $"{G}/pingone/devices/{device.Str("id")}/activate" } },
                            ["type"] = "TOTP", ["status"] = "ACTIVATION_REQUIRED", ["secret"] = secret,
                            // The QR image is art: a blank 1x1 PNG stands in; the secret is what an authenticator needs.
                            ["QRCodeUrl"] = "data:image/png;base64," + s.Seed.Str("headshotBase64")
                        }
                    });
                }
            });

            auth.MapPost(G + "/pingone/activatetotp", async (HttpContext ctx) =>
            {
                var body = await Body(ctx.Request);
                var u = Me(s, ctx);
                lock (s.Lock)
                {
                    var device = u["mfa"].Items("devices").FirstOrDefault(d => (body.Str("ActivateDeviceUrl") ?? "").Contains($"/{d.Str("id")}/"));
                    if (device != null && device.Str("status") == "ACTIVATION_REQUIRED" && Totp.Check(device.Str("secret"), body.Str("Otp")))
                        device["status"] = "ACTIVE";
                    return Ok(new JsonObject { ["Data"] = new JsonObject { ["type"] = "TOTP", ["status"] = device?.Str("status") ?? "NOT_FOUND" } });
                }
            });

            auth.MapPost(G + "/pingone/deletedevice", async (HttpContext ctx) =>
            {
                var body = await Body(ctx.Request);
                var u = s.User(body.Str("UserName")) ?? Me(s, ctx);
                lock (s.Lock)
                {
                    var devices = u["mfa"]["devices"].AsArray();
                    var device = devices.FirstOrDefault(d => d.Str("id") == body.Str("DeviceId"));
                    if (device == null) return Results.NotFound();
                    devices.Remove(device);
                    return Results.NoContent();
                }
            });

            auth.MapPost(G + "/pingone/sendotp", async (HttpContext ctx) =>
            {
                var u = s.User((await Body(ctx.Request)).Str("UserName")) ?? Me(s, ctx);
                lock (s.Lock)
                {
                    var device = u["mfa"].Items("devices").FirstOrDefault();
                    if (device?.Str("status") != "ACTIVE")
                        return Ok(new JsonObject { ["Data"] = new JsonObject { ["_embedded"] = new JsonObject { ["devices"] = new JsonArray() }, ["status"] = "NO_USABLE_DEVICES" } });
                    var otp = u["otp"] = new JsonObject { ["attempts"] = 3 };
                    if (device.Str("type") == "SMS")
                    {
                        otp["code"] = RandomNumberGenerator.GetInt32(0, 1000000).ToString("D6");
                        Console.WriteLine($"[MFA] SMS code for {u.Str("userName")} to {device.Str("phone")}: {otp.Str("code")}");
                    }
                    return Ok(new JsonObject
                    {
                        ["Data"] = new JsonObject
                        {
                            ["_embedded"] = new JsonObject { ["devices"] = new JsonArray(Public(device)) },
                            ["_links"] = new JsonObject { ["otp.check"] = new JsonObject { ["href"] = $"{G}/pingone/otp/{u.Str("userName")}/check" } },
                            ["status"] = "OTP_REQUIRED"
                        }
                    });
                }
            });

            auth.MapPost(G + "/pingone/validateotp", async (HttpContext ctx) =>
            {
                var body = await Body(ctx.Request);
                var u = s.User(body.Str("UserName")) ?? Me(s, ctx);
                lock (s.Lock)
                {
                    var device = u["mfa"].Items("devices").FirstOrDefault();
                    var otp = u["otp"];
                    var attempts = otp.Int("attempts") ?? 0;
                    var code = body.Str("OtpCode");
                    var valid = attempts > 0 && device?.Str("status") == "ACTIVE" &&
                        (device.Str("type") == "SMS" ? code != null && code == otp.Str("code") : Totp.Check(device.Str("secret"), code));
                    if (valid)
                    {
                        u.Remove("otp");
                        return Ok(new JsonObject { ["Data"] = new JsonObject { ["status"] = "COMPLETED" } });
                    }
                    if (otp != null) otp["attempts"] = attempts = Math.Max(0, attempts - 1);
                    var (error, text) = otp == null ? ("NO_PENDING_OTP", "No code is pending. Request a new code.")
                        : attempts > 0 ? ("INVALID_OTP", "The one-time passcode is not valid.") : ("TOO_MANY_ATTEMPTS", "Too many attempts. Request a new code.");
                    return Ok(new JsonObject
                    {
                        ["Data"] = new JsonObject
                        {
                            ["status"] = "FAILED", ["code"] = "INVALID_DATA", ["message"] = "The request could not be completed.",
                            ["details"] = new JsonArray(new JsonObject
                            {
                                ["code"] = error, ["target"] = "otp", ["message"] = text,
                                ["innerError"] = new JsonObject { ["attemptsRemaining"] = attempts }
                            })
                        }
                    });
                }
            });

            auth.MapGet(G + "/pingone/audit", (HttpContext ctx) =>
            {
                var u = Me(s, ctx);
                return Ok(new JsonObject
                {
                    ["Data"] = new JsonObject
                    {
                        ["id"] = u.Str("userId"), ["userName"] = u.Str("userName"), ["authResult"] = "Success", ["authType"] = "Password",
                        ["auditDateTime"] = Json.Date(DateTime.Now), ["remoteIp"] = ctx.Connection.RemoteIpAddress?.ToString(), ["client"] = "talvenor-app",
                        ["enforceMfa"] = u["mfa"].Bool("enforceMfa")
                    }
                });
            });

            auth.MapGet(G + "/pingone/countrycodes", () => Ok(new JsonObject { ["Data"] = s.Settings["countryCodes"].DeepClone() }));
            auth.MapGet(G + "/pingone/appcontent", () => Ok(new JsonObject { ["Data"] = s.Settings["mfaContent"].DeepClone() }));

            // ---- audit trail, app health, settings ----
            // The app audits page loads before sign-in too, with an empty bearer: this call accepts any token.
            open.MapPost(G + "/analytics/audittrail", async (HttpContext ctx) =>
            {
                var audit = await Body(ctx.Request);
                lock (s.Lock) s.Audits.Add(new JsonObject { ["username"] = Q(ctx.Request, "username"), ["audit"] = audit });
                Console.WriteLine($"[audit] {Q(ctx.Request, "username")} {audit.Str("pageVisited")} {audit.Str("actionPerformed")}");
                return Env(null, new JsonObject { ["UpdateResult"] = true, ["Description"] = "Audit entry recorded" });
            });

            open.MapGet(G + "/globalsettings/app/version", (HttpRequest req) =>
            {
                var latest = s.Settings["appVersion"].Str(Q(req, "deviceType") ?? "");
                var older = Version.TryParse(Q(req, "version"), out var have) && Version.TryParse(latest, out var want) && have < want;
                return Ok(new JsonObject { ["Data"] = new JsonObject { ["OptionalText"] = older ? s.Settings["appVersion"].Str("optionalText") : null } });
            });

            open.MapGet(G + "/adminportal/maintenance/status", () =>
                Ok(new JsonObject { ["Data"] = s.Settings["maintenance"].DeepClone() }));

            open.MapGet(G + "/globalsettings", () =>
                Ok(new JsonObject { ["AppSettings"] = new JsonObject { ["CurrentEventYear"] = s.Settings.Int("currentEventYear") ?? s.Today.Year } }));

            // A signed token (HS256) for the carbon tracker site.
            open.MapGet(G + "/jwtpz/generate", (HttpRequest req) =>
            {
                static string B64(byte[] b) => Convert.ToBase64String(b).TrimEnd('=').Replace('+', '-').Replace('/', '_');
                var head = B64(Encoding.UTF8.GetBytes("{\"alg\":\"HS256\",\"typ\":\"JWT\"}"));
                var claims = B64(Encoding.UTF8.GetBytes(new JsonObject { ["sub"] = Q(req, "id"), ["exp"] = DateTimeOffset.UtcNow.AddHours(1).ToUnixTimeSeconds() }.ToJsonString()));
                var sig = B64(HMACSHA256.HashData(s.JwtKey, Encoding.ASCII.GetBytes(head + "." + claims)));
                return Ok(new JsonObject { ["Data"] = new JsonObject { ["tok"] = $"{head}.{claims}.{sig}" } });
            });
        }

        /// <summary>The user named by the request's username query key, else the token's user.</summary>
        static JsonObject Me(State s, HttpContext ctx) => s.User(Q(ctx.Request, "username")) ?? s.UserOf(ctx);

        /// <summary>Enum names as the app's serializer writes and reads them (camelCase).</summary>
        static string EnumName(string name) => name == null ? null : JsonNamingPolicy.CamelCase.ConvertName(name);

        static void ClearTripWire(State s, JsonObject user, string wire)
        {
            lock (s.Lock)
            {
                var wires = user["tripwires"].AsArray();
                foreach (var w in wires.Where(w => w.ToString() == wire).ToList()) wires.Remove(w);
            }
        }

        /// <summary>Sets a team member's fields from a request; newly asked permissions wait for the member (Pending).</summary>
        static JsonObject TeamMember(State s, JsonObject member, JsonNode request)
        {
            var options = s.Settings["teamOptions"];
            var ids = request.Items("PermissionIds").Select(i => i.ToString()).ToList();
            member["FullName"] = request.Str("Fullname");
            member["Email"] = request.Str("Email");
            member["RoleId"] = request.Str("RoleId");
            member["Role"] = options.Items("RelationshipOptions").FirstOrDefault(o => o.Str("Key") == request.Str("RoleId")).Str("Value");
            member["PermissionIds"] = new JsonArray(ids.Select(i => (JsonNode)i).ToArray());
            foreach (var p in options.Items("Permissions"))
                member[p.Str("field")] = ids.Contains(p.Str("Key")) ? member.Str(p.Str("field")) ?? "Pending" : null;
            return member;
        }

        /// <summary>Adds a device in front of the user's devices, replacing any that still waits for activation.</summary>
        static JsonObject AddDevice(JsonObject user, JsonObject device)
        {
            var devices = user["mfa"]["devices"].AsArray();
            foreach (var d in devices.Where(d => d.Str("status") != "ACTIVE").ToList()) devices.Remove(d);
            device["id"] = "dev-" + State.NewId()[..12];
            devices.Insert(0, device);
            return device;
        }

        /// <summary>A device as PingOne lists it (no secret).</summary>
        static JsonObject Public(JsonNode device)
        {
            var d = device.DeepClone().AsObject();
            d.Remove("secret");
            var phone = d.Str("phone");
            d["DeviceText"] = d.Str("type") == "SMS" ? $"SMS {phone?[..Math.Min(3, phone.Length)]}•••{phone?[^Math.Min(4, phone.Length)..]}" : "Authenticator app";
            return d;
        }

        static JsonObject Embedded(IEnumerable<JsonNode> devices) =>
            new() { ["_embedded"] = new JsonObject { ["devices"] = new JsonArray(devices.Select(d => (JsonNode)Public(d)).ToArray()) } };
    }

    public partial class State
    {
        public readonly List<JsonObject> Audits = new();
        /// <summary>
        /// With HS256 a site can only check a token if it holds this same key. Here the key is
        /// drawn at random for each process and kept nowhere else, so no outside site can verify
        /// the tokens from /jwtpz/generate, and a restart leaves earlier tokens unverifiable even
        /// here.
        /// </summary>
        public readonly byte[] JwtKey = RandomNumberGenerator.GetBytes(32);
    }

    /// <summary>Time-based one-time passwords, RFC 6238: HMAC-SHA1, 30-second steps, 6 digits, base32 secrets.</summary>
    public static class Totp
    {
        const string Alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567";

        public static string NewSecret()
        {
            var bytes = RandomNumberGenerator.GetBytes(20);
            var sb = new StringBuilder();
            for (int bit = 0; bit < bytes.Length * 8; bit += 5)
            {
                int value = 0;
                for (int i = 0; i < 5; i++)
                {
                    int b = bit + i;
                    value = (value << 1) | (b < bytes.Length * 8 ? (bytes[b / 8] >> (7 - b % 8)) & 1 : 0);
                }
                sb.Append(Alphabet[value]);
            }
            return sb.ToString();
        }

        static byte[] Decode(string secret)
        {
            var bits = new List<byte>();
            int buffer = 0, count = 0;
            foreach (var c in secret.ToUpperInvariant().Where(c => c != '=' && c != ' '))
            {
                buffer = (buffer << 5) | Alphabet.IndexOf(c);
                count += 5;
                if (count >= 8) { bits.Add((byte)(buffer >> (count - 8))); count -= 8; }
            }
            return bits.ToArray();
        }

        public static string Code(string secret, long step)
        {
            var counter = BitConverter.GetBytes(step);
            if (BitConverter.IsLittleEndian) Array.Reverse(counter);
            var hash = HMACSHA1.HashData(Decode(secret), counter);
            int offset = hash[^1] & 0x0F;
            int binary = ((hash[offset] & 0x7F) << 24) | (hash[offset + 1] << 16) | (hash[offset + 2] << 8) | hash[offset + 3];
            return (binary % 1_000_000).ToString("D6");
        }

        /// <summary>True when code matches the current step or one step either side (clock drift).</summary>
        public static bool Check(string secret, string code)
        {
            if (string.IsNullOrEmpty(secret) || code?.Length != 6) return false;
            long step = DateTimeOffset.UtcNow.ToUnixTimeSeconds() / 30;
            return Enumerable.Range(-1, 3).Any(d => Code(secret, step + d) == code);
        }
    }
}
