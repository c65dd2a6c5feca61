using Xunit;
using ZalnoRa.Utils;

namespace ZalnoRa.Tests
{
    /// <summary>
    /// My photos: the event photo gallery opens in the browser once the user has given both
    /// consents in its popup; later taps open it at once.
    /// </summary>
    public class MyPhotosTests : PhoneTest
    {
        const string Gallery = "[open] https://photo-service.example/gallery";

        public MyPhotosTests(BackendFixture backend) : base(backend)
        {
        }

        [Fact]
        public void ConsentIsAskedOnceAndTheGalleryOpens()
        {
            Start();
            var popup = Run("tap Fuar ve Etkinlikler", "tap Etkinlikler", "tap Fotoğraflarım");
            Assert.Contains("-- popup MyPhotosPopupPage --", popup);

            var opened = Run("toggle KVKK_Toggle1", "toggle KVKK_Toggle2", "tap Onayla");
            Assert.Contains(Gallery, opened);
            Assert.DoesNotContain("MyPhotosPopupPage", opened);
            Assert.True(Settings.MyPhotosKVKKAggreed);

            var later = Run("tap Fotoğraflarım");
            Assert.Contains(Gallery, later);
            Assert.DoesNotContain("MyPhotosPopupPage", later);
        }

        [Fact]
        public void AcceptWorksOnlyWhileBothConsentsAreOn()
        {
            Start();
            Run("menu", "row MenuItemsListView 4");
            Assert.DoesNotContain("[open]", Run("tap Onayla"));
            Assert.DoesNotContain("[open]", Run("toggle KVKK_Toggle1", "tap Onayla"));
            Assert.DoesNotContain("[open]", Run("toggle KVKK_Toggle2", "toggle KVKK_Toggle1", "tap Onayla"));
            Assert.False(Settings.MyPhotosKVKKAggreed);

            Assert.Contains(Gallery, Run("toggle KVKK_Toggle1", "tap Onayla"));
            // The menu row can be chosen again.
            Assert.Contains(Gallery, Run("menu", "row MenuItemsListView 4"));
        }
    }
}
