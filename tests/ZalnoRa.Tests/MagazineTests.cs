using Xunit;

namespace ZalnoRa.Tests
{
    /// <summary>
    /// Magazines: the home tile "Dergilerimiz", the magazine groups, the issues of a group, the
    /// search in them and opening an issue's document.
    /// </summary>
    public class MagazineTests : PhoneTest
    {
        public MagazineTests(BackendFixture backend) : base(backend)
        {
        }

        string Issues()
        {
            Start();
            var groups = Run("tap Dergilerimiz");
            Assert.Contains("dergi-kapak.png", groups);
            Assert.Contains("bulten-kapak.png", groups);
            return Run("row FlowListView 0");
        }

        [Fact]
        public void IssuesOfAGroupAreSearchedAndOpened()
        {
            var issues = Issues();
            Assert.Contains("== Dergiler: Birlik Dergisi ==", issues);
            Assert.Contains("Birlik Dergisi - Sayı : 10", issues);
            Assert.Contains("Birlik Dergisi - Sayı : 12", issues);
            Assert.DoesNotContain("Union Magazine", issues);

            var empty = Run("search MagazineSearchBar");
            Assert.DoesNotContain("[crash]", empty);
            Assert.Contains("Sayı : 10", empty);

            var found = Run("type MagazineSearchBar 11", "search MagazineSearchBar");
            Assert.Contains("Birlik Dergisi - Sayı : 11", found);
            Assert.DoesNotContain("Sayı : 12", found);

            var opened = Run("row FlowListView 0");
            Assert.Contains("[open] " + Backend.Url + "media/dergi-tr-11.pdf", opened);
        }

        [Fact]
        public void IssuesAreListedOnceWhenTheListAppearsAgain()
        {
            Issues();
            // On Android the list appears again whenever the user comes back to it, as from the
            // viewer an issue opened in; here another page covers it and goes.
            var again = Run("open ExhibitionPage", "back");
            Assert.Contains("== Dergiler: Birlik Dergisi ==", again);
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(again, "Sayı : 12"));
        }
    }
}
