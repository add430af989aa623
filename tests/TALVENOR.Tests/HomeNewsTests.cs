using System.Text.RegularExpressions;
using TALVENOR.Features.Entries;
using TALVENOR.Features.Home;
using TALVENOR.Features.News;
using Xunit;

namespace TALVENOR.Tests
{
    public class HomeNewsTests : AppTest
    {
        /// <summary>The server's upcoming entry deadlines, each with its events' names, in date order.</summary>
        List<string[]> DeadlineGroups() => State.Events.Where(e => TalvenorServer.State.D(e, "SglEntryDeadline") >= DateTime.Now)
            .GroupBy(e => TalvenorServer.State.D(e, "SglEntryDeadline")).OrderBy(g => g.Key)
            .Select(g => g.Select(e => e["EventDisplayName"].ToString()).ToArray()).ToList();

        [Fact]
        public void HomeListsArticlesAndDeadlinesInDateOrderAndEnterOpensThatWeek()
        {
            SignIn();
            var groups = DeadlineGroups();
            var screen = Phone.WaitFor(groups.Last()[0]);
            Assert.Contains("Season review: the first half", screen);
            Assert.DoesNotContain("Player council elections", screen); // not a slide
            var at = groups.Select(g => screen.IndexOf(g[0])).ToList();
            Assert.Equal(at.OrderBy(i => i), at);

            var enter = Regex.Match(screen.Substring(at[0]), @"\[(\d+)\] button ""Enter""").Groups[1].Value;
            Phone.Tap("#" + enter);
            Phone.WaitForPage<EntriesPage>();
            foreach (var name in groups[0]) Phone.WaitFor(name);
            Assert.DoesNotContain(groups[1][0], Phone.Screen, StringComparison.OrdinalIgnoreCase);
        }

        [Theory]
        [InlineData("player", true, true)]
        [InlineData("staff", false, true)]
        [InlineData("coach", false, false)]
        public void EnterButtonsFollowTheRole(string user, bool cupEnter, bool deadlineEnter)
        {
            SignIn(user);
            var screen = Phone.WaitFor(DeadlineGroups().Last()[0]);
            Assert.Equal(cupEnter, Regex.IsMatch(screen, @"QUATEZO Cup\r?\n\[\d+\] button ""Enter"""));
            Assert.Equal(DeadlineGroups().Count * (deadlineEnter ? 1 : 0) + (cupEnter ? 1 : 0), Regex.Matches(screen, @"button ""Enter""").Count);
        }

        [Fact]
        public void TappingAHomeArticleShowsItsTitleDateAndBody()
        {
            SignIn();
            Phone.Tap("Season review: the first half");
            Phone.WaitForPage<ArticleDetailsPage>();
            var screen = Phone.WaitFor("A look back at the first half of the season.");
            Assert.Contains("Season review: the first half", screen);
            Assert.Contains(State.Today.AddDays(-1).ToString("MMM dd yyyy"), screen);
        }

        [Fact]
        public void NewsTabListsTheArticlesAndATapShowsOne()
        {
            SignIn();
            Phone.Tab("News");
            Phone.WaitForPage<NewsPage>();
            var screen = Phone.WaitFor("Player council elections | " + State.Today.AddDays(-8).ToString("MMM dd"));
            Assert.Matches("(?s)Season review.*New rules for on-site doubles.*Player council elections", screen);

            Phone.Tap("Player council elections");
            Phone.WaitForPage<ArticleDetailsPage>();
            Assert.Contains(State.Today.AddDays(-8).ToString("MMM dd yyyy"), Phone.WaitFor("Nominations for the player council open next month."));
        }

        [Fact]
        public void AnArticleTheServerNoLongerHasShowsTheErrorMessage()
        {
            SignIn();
            Phone.Tab("News");
            Phone.WaitFor("Player council elections");
            State.Seed["articles"].AsArray().RemoveAt(2);
            Phone.Tap("Player council elections");
            Phone.WaitForPage<ArticleDetailsPage>();
            Phone.WaitFor(Features.Localization.Resources.ErrorMessage);
        }
    }
}
