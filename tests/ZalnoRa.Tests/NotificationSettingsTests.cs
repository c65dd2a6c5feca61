using Xunit;

namespace ZalnoRa.Tests
{
    /// <summary>
    /// Job 7, the notification frequency (menu Ayarlar): the stored choice is ticked, and a new one
    /// is stored through the backend, so the next visit ticks it.
    /// </summary>
    public class NotificationSettingsTests : PhoneTest
    {
        public NotificationSettingsTests(BackendFixture backend) : base(backend)
        {
        }

        [Fact]
        public void FrequencyShowsTheStoredChoiceAndStoresANewOne()
        {
            Start();
            Run("menu");
            var settings = Run("row MenuItemsListView 6");
            Assert.Contains("Bildirim Sıklığı", settings);
            Assert.Equal(new[] { "  0: Anında | ✓", "  1: Günde bir kez", "  2: Hiçbir zaman" }, AnnouncementsTests.Rows(settings, "NotificationFrequencyListView"));

            var picked = new[] { "  0: Anında", "  1: Günde bir kez", "  2: Hiçbir zaman | ✓" };
            Assert.Equal(picked, AnnouncementsTests.Rows(Run("row NotificationFrequencyListView 2"), "NotificationFrequencyListView"));
            Run("menu", "row MenuItemsListView 0", "menu");
            Assert.Equal(picked, AnnouncementsTests.Rows(Run("row MenuItemsListView 6"), "NotificationFrequencyListView"));
            // Appearing again, after a notification opened over it, lists the choices once.
            Run("notify {\"id\":\"17\"}", "back");
            Assert.Equal(picked, AnnouncementsTests.Rows(Run("back"), "NotificationFrequencyListView"));

            // With no profile the text size buttons change nothing.
            Run("menu", "row MenuItemsListView 0");
            BackendAnswers(false);
            Assert.DoesNotContain("[crash]", Run("menu", "row MenuItemsListView 6", "tap minus.png", "tap add.png"));
        }
    }
}
