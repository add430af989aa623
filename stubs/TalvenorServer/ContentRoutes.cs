// Stand-in for the backend's content side: news articles, resources (with the roles that may read each), forms, benefits
// and the contact sections (player relations, medical services, council and board, directories, FAQs).
using System.Text.Json.Nodes;

namespace TalvenorServer
{
    public static partial class Server
    {
        static void MapContent(RouteGroupBuilder open, RouteGroupBuilder auth, State s)
        {
            const string G = "/api/gateway";

            auth.MapGet(G + "/news/articlelist", () =>
                Env(new JsonArray(s.Seed.Items("articles").OrderBy(a => a.Int("days")).Reverse().Select(a => (JsonNode)Article(s, a)).ToArray()), null));

            auth.MapGet(G + "/news/getarticle", (HttpRequest req) =>
            {
                var a = s.Seed.Items("articles").FirstOrDefault(a => a.Str("Id") == Q(req, "articleid"));
                return a == null ? Results.NotFound() : Env(Article(s, a).With(new JsonObject { ["Body"] = a.Str("Body"), ["Links"] = a["Links"]?.DeepClone() }), null);
            });

            auth.MapGet(G + "/resources/resourcelist", () =>
                Env(new JsonArray(Resources(s).Select(r => (JsonNode)r).ToArray()), null));

            auth.MapGet(G + "/resources/getresource", (HttpRequest req) =>
                Env(Resources(s).FirstOrDefault(r => r.Str("Id") == Q(req, "resourceid")), null));

            auth.MapGet(G + "/resources/forms", () => Env(s.Seed["forms"].DeepClone(), null));

            open.MapGet(G + "/benefits/getallbenefits", () =>
                Env(new JsonArray(s.Seed.Items("benefits").Select(b => (JsonNode)new JsonObject { ["Id"] = b.Str("Id"), ["Title"] = b.Str("Title"), ["Text"] = b.Str("SummaryText") }).ToArray()), null));

            open.MapGet(G + "/benefits/getbenefit", (HttpRequest req) =>
                Env(s.Seed.Items("benefits").FirstOrDefault(b => b.Str("Id") == Q(req, "benefitId"))?.DeepClone(), null));

            foreach (var (route, key) in new[] { ("playerrelations", "playerRelations"), ("medicalservices", "medicalServices"),
                ("councilandboard", "councilAndBoard"), ("faqs", "faqs"), ("directories", "directories") })
                auth.MapGet(G + "/contacts/" + route, () =>
                {
                    var content = s.Seed["contacts"][key].DeepClone();
                    // Council documents are filed by year: this year and last year.
                    foreach (var y in content.Items("Years"))
                        y["DocYear"] = (y.Str("DocYear") == "LAST_YEAR" ? s.Today.Year - 1 : s.Today.Year).ToString();
                    return Env(content, null);
                });
        }

        /// <summary>An article as the home slides and the news list read it (both id names, date from its age).</summary>
        static JsonObject Article(State s, JsonNode a) => new()
        {
            ["ArticleId"] = a.Str("Id"), ["Id"] = a.Str("Id"), ["Title"] = a.Str("Title"), ["ImageUrl"] = a.Str("ImageUrl"),
            ["Date"] = Json.Date(s.InDays(a, "days").AddHours(8))
        };

        /// <summary>All resources, with their roles as the app's enum names: the app asks for no role and shows those
        /// that list the reader's.</summary>
        static IEnumerable<JsonObject> Resources(State s) =>
            s.Seed.Items("resources").Select(r => r.With(new JsonObject
            {
                ["Date"] = Json.Date(s.InDays(r, "days")),
                ["Roles"] = new JsonArray(r.Items("Roles").Select(role => (JsonNode)EnumName(role.ToString())).ToArray())
            }));
    }
}
