using System.Text.RegularExpressions;
using Xunit;

namespace ZalnoRa.Tests
{
    /// <summary>
    /// In-app search (menu Uygulamada Ara): typing filters the list of pages, picking one opens it.
    /// </summary>
    public class InAppSearchTests : PhoneTest
    {
        public InAppSearchTests(BackendFixture backend) : base(backend)
        {
        }

        string OpenSearch()
        {
            Start();
            return Run("menu", "row MenuItemsListView 8");
        }

        [Fact]
        public void PickingAFoundPageOpensIt()
        {
            Assert.StartsWith("== Uygulamada Ara ==", OpenSearch());
            var found = Run("type PageSearchBar kodları");
            Assert.Contains("0: İhracat Destekleri / Fuar Desteği / GTİP Kodları", found);

            Assert.StartsWith("== GTİP Kodları ==", Run("row PageListView 0"));
            // Coming back starts from an empty search.
            var back = Run("back");
            Assert.Contains("PageSearchBar=\n", back);
            Assert.DoesNotContain("GTİP Kodları", back);
            // The same page can be chosen again.
            Assert.StartsWith("== GTİP Kodları ==", Run("type PageSearchBar kodları", "row PageListView 0"));
        }

        [Fact]
        public void TypingFiltersTheListAndSaysWhenNothingMatches()
        {
            var empty = OpenSearch();
            Assert.Contains("PageListView:\nAra\n", empty);

            var some = Run("type PageSearchBar MERKEZ");
            Assert.Contains("0: Başvuru Merkezi", some);
            Assert.Single(Regex.Matches(some, @"^  \d+: ", RegexOptions.Multiline));

            // A parent's name matches its children too.
            var many = Run("type PageSearchBar destek");
            Assert.Equal(13, Regex.Matches(many, @"^  \d+: ", RegexOptions.Multiline).Count);
            Assert.Contains("İhracat Destekleri / Kolay Bilgi", many);
            // The phone's tr-TR casing: a lower-case i finds the İ.
            Assert.Equal(13, Regex.Matches(Run("type PageSearchBar ihracat"), @"^  \d+: ", RegexOptions.Multiline).Count);

            var none = Run("type PageSearchBar xyzq");
            Assert.Contains("PageListView:\nSonuç bulunamadı.\n", none);

            var cleared = Run("type PageSearchBar");
            Assert.Contains("PageListView:\nAra\n", cleared);
        }
    }
}
