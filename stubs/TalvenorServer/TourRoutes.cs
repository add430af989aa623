// Stand-in for the backend's tour side: home feed, entries and withdrawals (with their deadlines), entry
// activity, acceptance and preliminary lists, find-a-partner, protected ranking, the team cup, calendar,
// cut-offs, detail sheets and tour info, player search and prize money. Lists are computed from the
// players' entries in memory, so an entry or withdrawal posted shows in every later read.
using System.Globalization;
using System.Text.Json.Nodes;

namespace TalvenorServer
{
    public static partial class Server
    {
        const string TourGroup = "QUATEZO Tournaments", ChallengerGroup = "Qualifying & Challenger";

        static void MapTour(RouteGroupBuilder open, RouteGroupBuilder auth, State s)
        {
            const string G = "/api/gateway";

            // ---- home ----
            auth.MapGet(G + "/home", (HttpRequest req) =>
            {
                var until = s.Today.AddDays(7 * (int.TryParse(Q(req, "numberofweeks"), out var w) ? w : 40));
                var now = State.Now;
                var deadlines = s.Events.Where(e => State.D(e, "SglEntryDeadline") >= now && State.D(e, "EventDate") <= until)
                    .GroupBy(e => State.D(e, "SglEntryDeadline")).OrderBy(g => g.Key)
                    .Select(g => (JsonNode)new JsonObject { ["DeadlineDate"] = Json.Date(g.Key), ["Events"] = Json.Array(g) });
                var slides = s.Seed.Items("articles").Where(a => a.Bool("slide")).Select(a => (JsonNode)Article(s, a));
                var cup = s.Cup;
                return Env(new JsonObject
                {
                    ["Slides"] = new JsonArray(slides.ToArray()),
                    ["QuatezoCupSettings"] = new JsonObject
                    {
                        ["StartDate"] = cup.Str("RegistrationStart"), ["EndDate"] = cup.Str("RegistrationEnd"), ["TournamentName"] = cup.Str("EventDisplayName")
                    }
                }, new JsonArray(deadlines.ToArray()));
            });

            // ---- entries ----
            auth.MapGet(G + "/entries/entrydeadlines/dates", (HttpRequest req) =>
                Env(null, new JsonArray(OpenForEntry(s, Q(req, "matchtype")).Select(e => State.D(e, DeadlineKey(Q(req, "matchtype"))))
                    .Distinct().OrderBy(d => d).Select(d => (JsonNode)Json.Date(d)).ToArray())));

            auth.MapGet(G + "/entries/entrydeadlines/events", (HttpRequest req) =>
                Env(null, Json.Array(OpenForEntry(s, Q(req, "matchtype")).OrderBy(e => State.D(e, DeadlineKey(Q(req, "matchtype")))))));

            auth.MapGet(G + "/entries/entrydeadlines/events/bydeadlinedate", (HttpRequest req) =>
            {
                var matchType = MatchType(Q(req, "matchtype"));
                var day = Day(Q(req, "deadlinedate"));
                lock (s.Lock)
                    return Env(null, Groups(s.Events.Where(e => State.D(e, DeadlineKey(matchType)).Date == day)
                        .Select(e => EntryDetail(s, e, Q(req, "playerId"), matchType, false))));
            });

            auth.MapGet(G + "/entries/doublesonsite/entrydeadlines/events/bydeadlinedate", (HttpRequest req) =>
            {
                var day = Day(Q(req, "deadlinedate"));
                lock (s.Lock)
                    return Env(null, Groups(s.Events.Where(e => e.Bool("IsDblOnSite") && State.D(e, "EventDblOnSiteDeadlinePVB").Date == day)
                        .Select(e => EntryDetail(s, e, Q(req, "playerId"), "Doubles", true))));
            });

            auth.MapGet(G + "/entries/doublesonsite/description", () =>
                Env(new JsonObject { ["OnsiteDoublesDescription"] = s.Settings.Str("onsiteDoublesDescription") },
                    new JsonArray(OnSiteEvents(s).Select(e => (JsonNode)new JsonObject { ["EventDblOnSiteDeadlinePVB"] = e.Str("EventDblOnSiteDeadlinePVB") }).ToArray())));

            // Entries and withdrawals share these routes: EntryStatus "W" withdraws, "E" enters, anything else takes the entry out.
            foreach (var matchType in new[] { "Singles", "Doubles" })
                auth.MapPost(G + "/entries/" + matchType.ToLowerInvariant(), async (HttpContext ctx) =>
                {
                    var user = s.UserOf(ctx);
                    var results = new JsonArray();
                    foreach (var q in (await Body(ctx.Request)).AsArray())
                        lock (s.Lock) results.Add(PostEntry(s, user, matchType, q));
                    return Env(null, results);
                });

            // ---- team cup ----
            auth.MapGet(G + "/atpcup/entry", (HttpRequest req) => { lock (s.Lock) return Env(null, CupEntry(s, Q(req, "playerid"))); });

            auth.MapPost(G + "/atpcup/entry", async (HttpContext ctx) =>
            {
                var body = await Body(ctx.Request);
                var now = State.Now;
                var cup = s.Cup;
                var ok = body.Int("EventId") == cup.Int("EventId") && s.Player(body.Str("PlayerId")) != null
                    && now >= State.D(cup, "RegistrationStart") && now < State.D(cup, "RegistrationEnd");
                lock (s.Lock)
                    if (ok)
                    {
                        s.CupRegistrations.RemoveAll(r => r.Str("playerId").Is(body.Str("PlayerId")));
                        if (body.Bool("IsRegistered"))
                            s.CupRegistrations.Add(new JsonObject { ["playerId"] = body.Str("PlayerId"), ["registered"] = Json.Date(now) });
                    }
                return Env(null, new JsonObject { ["EntryDate"] = Json.Date(now), ["WasSaveSuccessful"] = ok, ["SaveStateCode"] = ok ? 0 : 1 });
            });

            // ---- withdrawals ----
            auth.MapGet(G + "/entries/withdrawaldeadlines/dates", (HttpRequest req) =>
                Env(null, new JsonArray(Withdrawable(s, Q(req, "playerid"), Q(req, "matchtype")).Select(x => State.D(x.e, WithdrawalKey(Q(req, "matchtype"))))
                    .Distinct().OrderBy(d => d).Select(d => (JsonNode)Json.Date(d)).ToArray())));

            auth.MapGet(G + "/entries/withdrawaldeadlines/events", (HttpRequest req) =>
                Env(null, Json.Array(Withdrawable(s, Q(req, "playerid"), Q(req, "matchtype")).Select(x => x.e).Distinct())));

            auth.MapGet(G + "/entries/withdrawaldeadlines/events/bydeadlinedate", (HttpRequest req) =>
            {
                var matchType = MatchType(Q(req, "matchtype"));
                var day = Day(Q(req, "withdrawaldeadlinedate"));
                lock (s.Lock)
                    return Env(null, Groups(Withdrawable(s, Q(req, "playerId"), matchType).Where(x => State.D(x.e, WithdrawalKey(matchType)).Date == day)
                        .Select(x => EntryDetail(s, x.e, Q(req, "playerId"), matchType, false))));
            });

            auth.MapGet(G + "/entries/doublesonsite/withdrawaldeadlines/dates", (HttpRequest req) =>
                Env(null, new JsonArray(Withdrawable(s, Q(req, "playerid"), "Doubles", onSite: true).Select(x => x.e.Str("EventDblOnSiteDeadlinePVB")).Distinct()
                    .Select(d => (JsonNode)new JsonObject { ["EventDblOnSiteDeadlinePVB"] = d }).ToArray())));

            auth.MapGet(G + "/entries/doublesonsite/withdraw/deadlines/byDeadlineDate", (HttpRequest req) =>
            {
                var day = Day(Q(req, "deadlinedate"));
                lock (s.Lock)
                    return Env(null, Groups(Withdrawable(s, Q(req, "playerId"), "Doubles", onSite: true)
                        .Where(x => State.D(x.e, "EventDblOnSiteDeadlinePVB").Date == day).Select(x => EntryDetail(s, x.e, Q(req, "playerId"), "Doubles", true))));
            });

            // ---- activity ----
            auth.MapGet(G + "/entries/activity", (HttpRequest req) =>
            {
                var matchType = MatchType(Q(req, "matchtype"));
                var playerId = Q(req, "playerId");
                lock (s.Lock)
                {
                    var events = s.Activity.Where(a => a.Str("playerId").Is(playerId) && a.Str("matchType") == matchType)
                        .GroupBy(a => (a.Int("eventId"), a.Int("year"))).Select(g => (e: s.Event(g.Key.Item1 ?? 0, g.Key.Item2), log: g.ToList()))
                        .Where(x => x.e != null && State.D(x.e, "EventEndDate") >= s.Today).ToList();
                    var days = events.GroupBy(x => x.e.Str("EventDate")).OrderBy(g => g.Key).Select(g => (JsonNode)new JsonObject
                    {
                        ["EventDate"] = g.Key,
                        ["Event"] = new JsonArray(g.Select(x => (JsonNode)x.e.With(new JsonObject
                        {
                            ["DeadlineDate"] = x.e.Str(DeadlineKey(matchType)), ["WithdrawalDeadlineDate"] = x.e.Str(WithdrawalKey(matchType)),
                            // no Within is 0 in the entries and withdrawals, and none (null) in the activity
                            ["Activity"] = Json.Array(x.log.Select(a => a["item"].With(new JsonObject { ["Within"] = a["item"].Int("Within") is 0 ? null : a["item"].Int("Within") })).Reverse())
                        })).ToArray())
                    });
                    return Env(null, new JsonArray(days.ToArray()));
                }
            });

            // ---- acceptance lists ----
            foreach (var matchType in new[] { "Singles", "Doubles" })
            {
                auth.MapGet(G + "/acceptancelist/events/" + matchType.ToLowerInvariant(), () =>
                    Env(null, Json.Array(s.Events.Where(e => State.Now > State.D(e, DeadlineKey(matchType)) && State.D(e, "EventEndDate") >= s.Today))));
                auth.MapGet(G + "/acceptancelist/" + matchType.ToLowerInvariant(), (HttpRequest req) =>
                {
                    var e = s.Event(int.TryParse(Q(req, "eventId"), out var id) ? id : 0, int.TryParse(Q(req, "eventYear"), out var y) ? y : null);
                    lock (s.Lock) return Env(null, e == null ? null : AcceptanceList(s, e, matchType));
                });
            }

            open.MapGet(G + "/acceptancelist/doublesonsite", () => Env(s.Seed["doublesOnSiteAcceptance"].DeepClone(), null));
            auth.MapGet(G + "/atpcup/acceptancelists", () => Env(s.Seed["cupAcceptance"].DeepClone(), null));

            // ---- preliminary lists ----
            auth.MapGet(G + "/preliminarylist/events", (HttpRequest req) =>
            {
                var matchType = MatchType(Q(req, "matchtype"));
                var level = Q(req, "eventlevel");
                var date = Q(req, "deadlinedate");
                return Env(null, Json.Array(s.Events.Where(e => State.D(e, "EventEndDate") >= s.Today
                    && (date == null || date.Is("all") || State.D(e, DeadlineKey(matchType)).Date == Day(date))
                    && (level == null || level.Is("all") || e.Str("EventLevel").Is(level) || (level.Is("Tour") && e.Str("EventLevel") == "GS")))
                    .Select(e => e.With(new JsonObject { ["IsQualifying"] = false }))));
            });

            foreach (var matchType in new[] { "Singles", "Doubles" })
                auth.MapGet(G + "/preliminarylist/" + matchType.ToLowerInvariant(), (HttpRequest req) =>
                {
                    var e = s.Event(int.TryParse(Q(req, "eventid"), out var id) ? id : 0, int.TryParse(Q(req, "eventyear"), out var y) ? y : null);
                    lock (s.Lock) return Env(null, e == null ? new JsonArray() : new JsonArray(PreliminaryList(s, e, matchType)));
                });

            // ---- find a partner: players entered in doubles without a partner ----
            auth.MapGet(G + "/entries/findpartner", () =>
            {
                lock (s.Lock)
                {
                    var weeks = s.Entries.Where(x => x.Str("matchType") == "Doubles" && x.Str("status") == "E" && x.Str("partnerId") == null)
                        .Select(x => (x, e: s.Event(x.Int("eventId") ?? 0, x.Int("year")), p: s.Player(x.Str("playerId"))))
                        .Where(t => t.e != null && t.p != null && State.D(t.e, "DblEntryDeadline") >= State.Now)
                        .GroupBy(t => t.e.Str("EventDate")).OrderBy(g => g.Key)
                        .Select(g => (JsonNode)new JsonObject
                        {
                            ["DateOfWeek"] = g.Key,
                            ["Tournaments"] = new JsonArray(g.Select(t => (JsonNode)new JsonObject
                            {
                                ["TournamentName"] = t.e.Str("EventDisplayName"), ["PlayerName"] = $"{t.p.Str("LastName")}, {t.p.Str("FirstName")} ({t.p.Str("NatlId")})",
                                ["PlayerRanking"] = t.p.Str("DoublesRank")
                            }).ToArray())
                        });
                    return Env(new JsonObject { ["Weeks"] = new JsonArray(weeks.ToArray()) }, null);
                }
            });

            // ---- protected ranking ----
            auth.MapGet(G + "/entries/protectedranking", (HttpRequest req) =>
            {
                var playerId = Q(req, "playerId");
                var year = int.TryParse(Q(req, "eventyear"), out var y) ? y : s.Today.Year;
                var pr = s.Users.FirstOrDefault(u => u.Str("playerId").Is(playerId) && u["protectedRanking"] != null)?["protectedRanking"];
                lock (s.Lock)
                {
                    var played = s.Entries.Where(x => x.Str("playerId").Is(playerId) && x.Bool("useProtectedRanking") && x.Str("status") == "E" && x.Int("year") == year)
                        .Select(x => (x, e: s.Event(x.Int("eventId") ?? 0, x.Int("year")))).Where(t => t.e != null)
                        .Select(t => (JsonNode)new JsonObject
                        {
                            ["EventId"] = t.e.Int("EventId"), ["EventName"] = t.e.Str("EventDisplayName"), ["EventYear"] = t.e.Int("EventYear"),
                            ["PlayerId"] = playerId, ["IsDoubles"] = t.x.Str("matchType") == "Doubles", ["EventDate"] = t.e.Str("EventDate")
                        });
                    return Ok(new JsonObject
                    {
                        ["Data"] = new JsonObject
                        {
                            ["Status"] = pr.Str("Status"), ["SinglesRank"] = pr.Int("SinglesRank"), ["DoublesRank"] = pr.Int("DoublesRank"),
                            ["EligibleReturnDate"] = pr == null ? null : Json.Date(s.InDays(pr, "eligibleReturnInDays")),
                            ["ExpirationDate"] = pr == null ? null : Json.Date(s.InDays(pr, "expirationInDays")),
                            ["SinglesProtectedRankingRemaining"] = pr.Int("SinglesProtectedRankingRemaining"),
                            ["DoublesProtectedRankingRemaining"] = pr.Int("DoublesProtectedRankingRemaining"),
                            ["TournamentsPlayedWithProtectedRanking"] = new JsonArray(played.ToArray())
                        }
                    });
                }
            });

            auth.MapGet(G + "/entries/sendprotectedrankingemail", (HttpContext ctx) =>
            {
                var user = s.UserOf(ctx);
                var player = s.Player(user.Str("playerId"));
                if (player != null)
                {
                    // The request is recorded with the player: when it was sent.
                    lock (s.Lock) player["protectedRankingAppliedDate"] = Json.Date(DateTime.Now);
                    Console.WriteLine($"[protected ranking] application e-mail sent for {user.Str("userName")} ({player.Str("PlayerId")})");
                }
                return Env(null, new JsonObject { ["ProtectedRankingEmailSent"] = player != null });
            });

            // ---- calendar (no auth) ----
            open.MapGet(G + "/tournaments/calendar", (HttpRequest req) =>
                Env(s.Settings["calendarPdfs"].With(new JsonObject { ["Calendar"] = Weeks(s, req, false) }), null));
            open.MapGet(G + "/tournaments/calendar/cutoffs", (HttpRequest req) => Env(null, Weeks(s, req, true)));
            open.MapGet(G + "/tournaments/getdetailsheets", (HttpRequest req) =>
                Env(new JsonObject { ["DetailSheets"] = Json.Array(CalendarEvents(s, req)) }, null));
            foreach (var (route, key) in new[] { ("gethotels", "hotels"), ("getvisas", "visas"), ("gettransportation", "transportation") })
                open.MapGet(G + "/tournaments/" + route, () => Env(s.Seed["tourInfo"][key].DeepClone(), null));

            // ---- players ----
            auth.MapGet(G + "/players/search", (HttpRequest req) =>
            {
                var term = (Q(req, "searchterm") ?? "").Trim();
                return Env(null, new JsonArray(s.Players.Where(p => term.Length > 0 && $"{p.Str("FirstName")} {p.Str("LastName")}".Contains(term, StringComparison.OrdinalIgnoreCase))
                    .Select(p => (JsonNode)new JsonObject
                    {
                        ["PlayerId"] = p.Str("PlayerId"), ["FirstName"] = p.Str("FirstName"), ["LastName"] = p.Str("LastName"), ["NatlId"] = p.Str("NatlId"),
                        ["PlayerHeadshotUrl"] = $"/images/headshots/{p.Str("PlayerId")}.png", ["Active"] = p.Str("Active")
                    }).ToArray()));
            });

            // ---- prize money ----
            auth.MapGet(G + "/prizemoney/events", (HttpRequest req) =>
                Env(null, new JsonArray(Receipts(s, Q(req, "playerid")).OrderByDescending(t => t.e.Str("EventDate")).Select(t => (JsonNode)new JsonObject
                {
                    ["EventYear"] = t.e.Int("EventYear"), ["EventId"] = t.e.Int("EventId"), ["EventDisplayName"] = t.e.Str("EventDisplayName"),
                    ["Currency"] = EnumName(t.e.Str("Currency"))
                }).ToArray())));

            auth.MapGet(G + "/prizemoney/receipt", (HttpRequest req) =>
            {
                var t = Receipts(s, Q(req, "playerid")).FirstOrDefault(t => t.e.Str("EventId") == Q(req, "eventid") && t.e.Str("EventYear") == Q(req, "eventyear"));
                return Env(new JsonObject { ["NotificationText"] = s.Seed.Str("receiptNotificationText") }, t.e == null ? null : Receipt(s, t.r, t.e));
            });

            auth.MapGet(G + "/prizemoney/bankdetails", (HttpContext ctx) =>
            {
                var u = Me(s, ctx);
                lock (s.Lock) return Env(null, new JsonObject { ["FinancialInformation"] = u["bank"].DeepClone(), ["ContactInformation"] = u["contact"].DeepClone() });
            });

            auth.MapPost(G + "/prizemoney/bankdetails", async (HttpContext ctx) =>
            {
                var u = s.UserOf(ctx);
                var body = await Body(ctx.Request);
                if (body?["FinancialInformation"] is not JsonObject bank) return Env(null, new JsonObject { ["UpdateResult"] = false });
                lock (s.Lock)
                {
                    u["bank"] = u["bank"].With(bank).With(new JsonObject { ["IsBankUpdatedForFirstTime"] = false });
                    if (body["ContactInformation"] is JsonObject contact)
                    {
                        foreach (var k in new[] { "UserName", "UserId", "PingOneUserId", "EnableMfaGlobal", "EnableMfaPlayer" }) contact.Remove(k);
                        u["contact"] = u["contact"].With(contact);
                    }
                }
                ClearTripWire(s, u, "IsFinancialInfoIncomplete");
                return Env(null, new JsonObject { ["UpdateResult"] = true });
            });
        }

        // ---- entries ----

        static string MatchType(string value) => value.Is("Doubles") ? "Doubles" : "Singles";
        static string DeadlineKey(string matchType) => MatchType(matchType) == "Doubles" ? "DblEntryDeadline" : "SglEntryDeadline";
        static string WithdrawalKey(string matchType) => MatchType(matchType) == "Doubles" ? "DblWithdrawalDeadline" : "SglWithdrawalDeadline";

        /// <summary>The day of a date the app sends ("yyyy-MM-dd", "s" format, or with ':' sent as '_').</summary>
        static DateTime Day(string value) =>
            DateTime.TryParse(value?.Replace('_', ':'), CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d.Date : DateTime.MinValue;

        static IEnumerable<JsonObject> OpenForEntry(State s, string matchType) =>
            s.Events.Where(e => State.D(e, DeadlineKey(matchType)) >= State.Now);

        static IEnumerable<JsonObject> OnSiteEvents(State s) =>
            s.Events.Where(e => e.Bool("IsDblOnSite") && State.D(e, "EventDblOnSiteDeadlinePVB") >= State.Now).OrderBy(e => e.Str("EventDblOnSiteDeadlinePVB"));

        static JsonObject FindEntry(State s, string playerId, JsonNode e, string matchType) =>
            s.Entries.FirstOrDefault(x => x.Str("playerId").Is(playerId) && x.Int("eventId") == e.Int("EventId") && x.Int("year") == e.Int("EventYear") && x.Str("matchType") == matchType);

        /// <summary>The player's entered events of a match type that have not ended; past the withdrawal (or on-site) deadline they stay
        /// listed, as no longer eligible to withdraw.</summary>
        static List<(JsonObject x, JsonObject e)> Withdrawable(State s, string playerId, string matchType, bool onSite = false)
        {
            lock (s.Lock)
                return s.Entries.Where(x => x.Str("playerId").Is(playerId) && x.Str("matchType") == MatchType(matchType) && x.Str("status") == "E" && x.Bool("onSite") == onSite)
                    .Select(x => (x, e: s.Event(x.Int("eventId") ?? 0, x.Int("year"))))
                    .Where(t => t.e != null && State.D(t.e, "EventEndDate") >= s.Today)
                    .OrderBy(t => t.e.Str("EventDate")).ToList();
        }

        /// <summary>An event with the player's entry in it, as EntryDetail and WithdrawalEventDetail read it.</summary>
        static JsonObject EntryDetail(State s, JsonObject e, string playerId, string matchType, bool onSite)
        {
            var x = FindEntry(s, playerId, e, matchType);
            if (x != null && x.Bool("onSite") != onSite) x = null;
            var partner = s.Player(x.Str("partnerId"));
            var withdrawBy = State.D(e, onSite ? "EventDblOnSiteDeadlinePVB" : WithdrawalKey(matchType));
            var hasPr = s.Users.Any(u => u.Str("playerId").Is(playerId) && u["protectedRanking"].Str("Status") == "A");
            return e.With(new JsonObject
            {
                ["EntryStatus"] = x.Str("status"), ["EntryDate"] = x.Str("entryDate"), ["IsDouble"] = matchType == "Doubles",
                ["Choice"] = x.Int("choice"), ["Within"] = x.Int("within"), ["UseProtectedRank"] = x.Bool("useProtectedRanking"),
                ["CanUsePrForThisEvent"] = hasPr && matchType == "Singles", ["PartnerId"] = partner.Str("PlayerId"),
                ["PartnerFirstName"] = partner.Str("FirstName"), ["PartnerLastName"] = partner.Str("LastName"), ["PartnerNatlId"] = partner.Str("NatlId"),
                ["EligibleToWithdraw"] = State.Now < withdrawBy ? 0 : 2, ["Mandatory"] = false, ["IsDblOnSite"] = onSite,
                ["DblOnSiteEntryMDOnly"] = onSite ? x.Bool("mainDrawOnly") : (bool?)null, ["DblOnSiteShowMDOnlyControl"] = onSite
            });
        }

        /// <summary>[{Group, Entries}] with tour events first and challengers second; a group without events has an empty list.</summary>
        static JsonArray Groups(IEnumerable<JsonObject> details)
        {
            var list = details.ToList();
            return new JsonArray(new[] { TourGroup, ChallengerGroup }
                .Select(g => (g, items: list.Where(d => (d.Str("EventLevel") == "CH" ? ChallengerGroup : TourGroup) == g).ToList()))
                .Select(t => (JsonNode)new JsonObject { ["Group"] = t.g, ["Entries"] = new JsonArray(t.items.ToArray()) }).ToArray());
        }

        /// <summary>Saves one posted entry or withdrawal of the signed-in player; the answer says whether it was saved.</summary>
        static JsonObject PostEntry(State s, JsonObject user, string matchType, JsonNode q)
        {
            var e = s.Event(q.Int("EventId") ?? 0, q.Int("EventYear"));
            var status = q.Str("EntryStatus");
            var onSite = q.Bool("IsDoublesOnSiteEntry");
            var playerId = user.Str("playerId");
            var existing = e == null ? null : FindEntry(s, playerId, e, matchType);
            var closes = e == null ? DateTime.MinValue
                : State.D(e, onSite ? "EventDblOnSiteDeadlinePVB" : status == "W" ? WithdrawalKey(matchType) : DeadlineKey(matchType));
            var now = State.Now;
            var ok = e != null && playerId != null && now < closes && (status != "W" || existing?.Str("status") == "E")
                && (q.Str("PartnerId") == null || s.Player(q.Str("PartnerId")) != null);
            if (ok)
                s.SaveEntry(playerId, e, matchType, status, q.Int("Choice"), q.Int("Within"), q.Bool("UseProtectedRanking"), q.Str("PartnerId"),
                    onSite, q.Bool("EnterDoublesOnSiteMainDrawOnly"), now, "App", user.Str("userName"));
            return new JsonObject
            {
                ["EventYear"] = q.Int("EventYear"), ["EventId"] = q.Int("EventId"), ["EntryStatus"] = status, ["Choice"] = q.Int("Choice"),
                ["Within"] = q.Int("Within"), ["UseProtectedRanking"] = q.Bool("UseProtectedRanking"), ["AgentId"] = null, ["EntryMethodId"] = 1,
                ["UserId"] = user.Str("userName"), ["PartnerId"] = q.Str("PartnerId"), ["EntryDate"] = Json.Date(now), ["WasSaveSuccessful"] = ok,
                ["IsDoublesOnSiteEntry"] = onSite, ["EnterDoublesOnSiteMainDrawOnly"] = q.Bool("EnterDoublesOnSiteMainDrawOnly")
            };
        }

        static JsonObject CupEntry(State s, string playerId)
        {
            var registration = s.CupRegistrations.FirstOrDefault(r => r.Str("playerId").Is(playerId));
            return s.Player(playerId) == null ? null : s.Cup.With(new JsonObject
            {
                ["PlayerId"] = playerId, ["IsRegistered"] = registration != null, ["RegisteredDateTime"] = registration.Str("registered")
            });
        }

        // ---- lists ----

        /// <summary>Entrants of an event sorted by ranking (teams by combined ranking); the direct acceptances are above the cut.</summary>
        static List<(JsonObject x, JsonObject p, JsonObject partner, int rank)> Entrants(State s, JsonObject e, string matchType)
        {
            var doubles = matchType == "Doubles";
            int Rank(JsonObject p) => (doubles ? p.Int("DoublesRank") : p.Int("SinglesRank")) ?? 9999;
            var seen = new HashSet<string>();
            return s.Entries.Where(x => x.Int("eventId") == e.Int("EventId") && x.Int("year") == e.Int("EventYear") && x.Str("matchType") == matchType && x.Str("status") is "E" or "W")
                .Select(x => (x, p: s.Player(x.Str("playerId")), partner: s.Player(x.Str("partnerId"))))
                .Where(t => t.p != null && (!doubles || t.partner != null))
                .Where(t => !doubles || seen.Add(string.Join("+", new[] { t.p.Str("PlayerId"), t.partner.Str("PlayerId") }.OrderBy(i => i))))
                .Select(t => (t.x, t.p, t.partner, rank: Rank(t.p) + (doubles ? Rank(t.partner) : 0)))
                .OrderBy(t => t.x.Str("status") == "W").ThenBy(t => t.rank).ToList();
        }

        static int Direct(JsonObject e, string matchType) => matchType == "Doubles"
            ? (e.Int("DblDrawSize") ?? 16) - 1
            : (e.Int("SglDrawSize") ?? 32) - Math.Max(1, (e.Int("SglDrawSize") ?? 32) / 8) - 3;

        static JsonObject AcceptanceList(State s, JsonObject e, string matchType)
        {
            var doubles = matchType == "Doubles";
            var entrants = Entrants(s, e, matchType);
            var direct = Direct(e, matchType);
            var entered = entrants.Where(t => t.x.Str("status") == "E").ToList();
            var cut = entered.Take(direct).LastOrDefault();
            int drawSize = e.Int("SglDrawSize") ?? 32;
            var list = entrants.Select((t, i) => (JsonNode)new JsonObject
            {
                ["Position"] = i + 1, ["PlayerId"] = t.p.Str("PlayerId"), ["PlayerFirstName"] = t.p.Str("FirstName"), ["PlayerLastName"] = t.p.Str("LastName"),
                ["PlayerCountryCode"] = t.p.Str("NatlId"), ["PlayerSglRank"] = t.p.Str("SinglesRank"), ["EntryState"] = t.x.Str("status"),
                ["Notes"] = t.x.Bool("useProtectedRanking") ? "PR" : null, ["PartnerId"] = t.partner.Str("PlayerId"),
                ["PartnerFirstName"] = t.partner.Str("FirstName"), ["PartnerLastName"] = t.partner.Str("LastName"), ["PartnerCountryCode"] = t.partner.Str("NatlId"),
                ["TeamCombinedRank"] = doubles ? t.rank.ToString() : null, ["TeamEntryState"] = t.x.Str("status")
            });
            return new JsonObject
            {
                ["EventName"] = e.Str("EventName"), ["EventDisplayName"] = e.Str("EventDisplayName"), ["CountryCode"] = e.Str("EventCountryCode"),
                ["EventDate"] = e.Str("EventDate"), ["RankDateOfOrigAcceptList"] = e.Str(DeadlineKey(matchType)),
                ["OrigAcceptListCutoff"] = doubles ? 0 : cut.rank, ["DblOrigAcceptListCutoff"] = doubles ? cut.rank : 0,
                ["DrawBreakdownSingles"] = new JsonObject
                {
                    ["NumOfDirect"] = Direct(e, "Singles"), ["NumOfQualy"] = Math.Max(1, drawSize / 8), ["NumOfWC"] = 3, ["NumOfSE"] = 0,
                    ["HasItfInfo"] = false, ["ShowMdBreakdown"] = true, ["ShowQBreakdown"] = false
                },
                ["DrawBreakdownDoubles"] = new JsonObject { ["NumOfQualy"] = 0, ["NumOfWC"] = 1, ["NumOfAdvanced"] = Direct(e, "Doubles"), ["NumOfOnSite"] = e.Bool("IsDblOnSite") ? 1 : 0 },
                ["AcceptanceList"] = new JsonArray(list.ToArray()), ["DblDrawSize"] = e.Int("DblDrawSize"),
                ["CutoffPlayerId"] = cut.p.Str("PlayerId"), ["CutoffPartnerId"] = cut.partner.Str("PlayerId"), ["CutoffRank"] = cut.rank
            };
        }

        static JsonObject PreliminaryList(State s, JsonObject e, string matchType)
        {
            var doubles = matchType == "Doubles";
            int drawSize = (doubles ? e.Int("DblDrawSize") : e.Int("SglDrawSize")) ?? 32;
            var list = Entrants(s, e, matchType).Select((t, i) => (JsonNode)new JsonObject
            {
                ["ListPosition"] = i + 1, ["PlayerId"] = t.p.Str("PlayerId"), ["PlayerLastName"] = t.p.Str("LastName"), ["PlayerFirstName"] = t.p.Str("FirstName"),
                ["CountryCode"] = t.p.Str("NatlId"), ["PartnerId"] = t.partner.Str("PlayerId"), ["PartnerLastName"] = t.partner.Str("LastName"),
                ["PartnerFirstName"] = t.partner.Str("FirstName"), ["PartnerCountryCode"] = t.partner.Str("NatlId"), ["EntryStatus"] = t.x.Str("status"),
                ["EntryDate"] = t.x.Str("entryDate"), ["QuatezoRanking"] = doubles ? t.p.Int("DoublesRank") : t.p.Int("SinglesRank"),
                ["PartnerQuatezoRanking"] = t.partner.Int("DoublesRank"), ["ProtectedRanking"] = null, ["PartnerProtectedRanking"] = null,
                ["UseProtectedRanking"] = t.x.Bool("useProtectedRanking"), ["PartnerUseProtectedRanking"] = false, ["Choice"] = t.x.Int("choice"),
                ["PlayerRankingSource"] = "Q", ["PartnerRankingSource"] = doubles ? "Q" : null, ["CombinedRanking"] = doubles ? t.rank : (int?)null
            });
            return e.With(new JsonObject
            {
                ["IsQualifying"] = false, ["EntryDeadline"] = e.Str(DeadlineKey(matchType)), ["EventTotalPrize"] = e.Int("Prize"),
                ["EventCurrencySymbol"] = e.Str("CurrSymbol"), ["PrevSglAcceptCutoffRank"] = e.Str("SglAcceptCutoffRank"), ["PrevSglDrawCutoffRank"] = e.Str("SglDrawCutoffRank"),
                ["PrevDblAcceptCutoffRank"] = e.Str("DblAcceptCutoffRank"), ["PrevDblDrawCutoffRank"] = e.Str("DblDrawCutoffRank"), ["EventDrawSize"] = drawSize,
                ["DrawBreakdownSingles"] = doubles ? null : new JsonObject
                {
                    ["NumOfDirect"] = Direct(e, "Singles"), ["NumOfQualy"] = Math.Max(1, drawSize / 8), ["NumOfWC"] = 3, ["NumOfSE"] = 0,
                    ["HasItfInfo"] = false, ["ShowMdBreakdown"] = true, ["ShowQBreakdown"] = false, ["IsTour"] = e.Str("EventLevel") != "CH", ["IsPastComparable"] = true
                },
                ["DrawBreakdownDoubles"] = doubles ? new JsonObject
                {
                    ["NumOfDirect"] = Direct(e, "Doubles"), ["NumOfQualy"] = 0, ["NumOfWC"] = 1, ["NumOfAdvanced"] = Direct(e, "Doubles"),
                    ["NumOfOnSite"] = e.Bool("IsDblOnSite") ? 1 : 0, ["NumOfSE"] = 0, ["HasItfInfo"] = false, ["ShowMdBreakdown"] = "true",
                    ["IsTour"] = e.Str("EventLevel") != "CH", ["IsPastComparable"] = "true"
                } : null,
                ["PreliminaryList"] = new JsonArray(list.ToArray())
            });
        }

        // ---- calendar ----

        static IEnumerable<JsonObject> CalendarEvents(State s, HttpRequest req)
        {
            var year = int.TryParse(Q(req, "eventyear"), out var y) ? y : s.Today.Year;
            var level = Q(req, "eventlevel");
            return s.Events.Where(e => e.Int("EventYear") == year && (level == null || level.Is("All") || e.Str("EventLevel").Is(level)))
                .OrderBy(e => e.Str("EventDate"));
        }

        /// <summary>{WeekGroups: [{WeekStart, WeekEnd, WeekEvents}]} of the year's events at the asked level.</summary>
        static JsonObject Weeks(State s, HttpRequest req, bool cutOffs) => new()
        {
            ["WeekGroups"] = new JsonArray(CalendarEvents(s, req).GroupBy(e => e.Str("EventDate")).Select(g => (JsonNode)new JsonObject
            {
                ["WeekStart"] = g.Key, ["WeekEnd"] = g.First().Str("EventEndDate"),
                ["WeekEvents"] = new JsonArray(g.Select(e => (JsonNode)(cutOffs
                    ? e.With(new JsonObject { ["SglQDrawSize"] = Math.Max(4, (e.Int("SglDrawSize") ?? 32) / 2), ["DblQDrawSize"] = 0,
                        ["QSglAcceptCutoffRank"] = e.Str("SglDrawCutoffRank"), ["QSglDrawCutoffRank"] = e.Str("SglDrawCutoffRank") })
                    : e.DeepClone())).ToArray())
            }).ToArray())
        };

        // ---- prize money ----

        static List<(JsonObject r, JsonObject e)> Receipts(State s, string playerId) =>
            s.Receipts.Where(r => r.Str("playerId").Is(playerId)).Select(r => (r, e: s.Event(r.Int("eventId") ?? 0))).Where(t => t.e != null).ToList();

        static JsonObject Receipt(State s, JsonObject r, JsonObject e)
        {
            var p = s.Player(r.Str("playerId"));
            double prize = (r.Num("SglPrizeMoney") ?? 0) + (r.Num("DblPrizeMoney") ?? 0);
            double deductions = new[] { "TotalTax", "TotalAdvances", "EntryServiceFee", "TotalFines", "TotalLaundry", "TotalStringing", "TotalMiscellaneous" }
                .Sum(k => r.Num(k) ?? 0);
            var amounts = r.DeepClone().AsObject();
            amounts.Remove("playerId");
            amounts.Remove("eventId");
            return e.With(amounts).With(new JsonObject
            {
                ["PlayerId"] = p.Str("PlayerId"), ["PlayerFirstName"] = p.Str("FirstName"), ["PlayerLastName"] = p.Str("LastName"),
                ["EventTitle"] = e.Str("EventDisplayName"), ["Currency"] = EnumName(e.Str("Currency")),
                ["ReceiptDate"] = Json.Date(State.D(e, "EventEndDate").AddDays(1)), ["TotalPrizeMoney"] = prize,
                ["TotalDeductions"] = deductions, ["TotalAmountDuePlayer"] = prize - deductions
            });
        }
    }

    public partial class State
    {
        public readonly List<JsonObject> CupRegistrations = new();
        JsonObject _cup;

        /// <summary>The team cup event with its registration window (open now, closing two weeks before the start).</summary>
        public JsonObject Cup => _cup ??= CupEvent();

        JsonObject CupEvent()
        {
            var c = Settings["quatezoCup"].DeepClone().AsObject();
            var start = Monday.AddDays(7 * (c.Int("week") ?? 6));
            c["EventYear"] = start.Year;
            c["EventDate"] = Json.Date(start);
            c["RegistrationStart"] = Json.Date(Today.AddDays(-14));
            c["RegistrationEnd"] = Json.Date(start.AddDays(-14).AddHours(12));
            foreach (var r in Seed.Items("cupRegistrations"))
                CupRegistrations.Add(new JsonObject { ["playerId"] = r.Str("playerId"), ["registered"] = Json.Date(InDays(r, "registeredInDays")) });
            return c;
        }

        /// <summary>Enters, withdraws ("W") or takes out (any other status) a player's entry, and logs it in the entry activity.</summary>
        public void SaveEntry(string playerId, JsonObject e, string matchType, string status, int? choice, int? within, bool useProtectedRanking,
            string partnerId, bool onSite, bool mainDrawOnly, DateTime when, string method, string userId = null)
        {
            if (e == null) return;
            matchType = matchType.Is("Doubles") ? "Doubles" : "Singles";
            var entry = Entries.FirstOrDefault(x => x.Str("playerId").Is(playerId) && x.Int("eventId") == e.Int("EventId") && x.Int("year") == e.Int("EventYear") && x.Str("matchType") == matchType);
            if (status is not ("E" or "W"))
            {
                if (entry != null) Entries.Remove(entry);
            }
            else
            {
                if (entry == null) Entries.Add(entry = new JsonObject { ["playerId"] = playerId, ["eventId"] = e.Int("EventId"), ["year"] = e.Int("EventYear"), ["matchType"] = matchType });
                entry["status"] = status;
                entry["entryDate"] = Json.Date(when);
                if (status == "E")
                {
                    entry["choice"] = choice; entry["within"] = within; entry["useProtectedRanking"] = useProtectedRanking;
                    entry["partnerId"] = partnerId; entry["onSite"] = onSite; entry["mainDrawOnly"] = mainDrawOnly;
                }
            }
            var partner = Player(status == "E" ? partnerId : entry.Str("partnerId"));
            Activity.Add(new JsonObject
            {
                ["playerId"] = playerId, ["eventId"] = e.Int("EventId"), ["year"] = e.Int("EventYear"), ["matchType"] = matchType,
                ["item"] = new JsonObject
                {
                    ["EntryDate"] = Json.Date(when), ["IsDouble"] = matchType == "Doubles", ["EntryStatus"] = status ?? "N", ["Choice"] = choice,
                    ["Within"] = within, ["UserId"] = userId ?? UserOfPlayer(playerId).Str("userName"), ["EntryMethod"] = method,
                    ["UseProtectedRank"] = useProtectedRanking, ["Mandatory"] = false, ["AllowEdit"] = when < D(e, matchType == "Doubles" ? "DblEntryDeadline" : "SglEntryDeadline"),
                    ["PartnerId"] = partner.Str("PlayerId"), ["PartnerLastName"] = partner.Str("LastName"), ["PartnerFirstName"] = partner.Str("FirstName"),
                    ["IsDoublesOnSiteEntry"] = onSite, ["EnterDoublesOnSiteMainDrawOnly"] = mainDrawOnly
                }
            });
        }
    }
}
