using System;
using System.Collections.Generic;
using Xunit;
using ZalnoRa.Utils;

namespace ZalnoRa.Tests
{
    public class SettingsTests : OwnStoreTest
    {
        [Fact]
        public void AnnouncmentFilterRoundTripsThroughItsJsonText()
        {
            Assert.Empty(Settings.AnnouncmentFilter);

            Settings.AnnouncmentFilter = new List<int> { 3, 7 };
            Assert.Equal(new[] { 3, 7 }, Settings.AnnouncmentFilter);

            Settings.AnnouncmentFilter = null;
            Assert.Null(Settings.AnnouncmentFilter);
        }
    }
}
