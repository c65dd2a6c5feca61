using System;
using System.Collections.Generic;
using System.IO;
using Xunit;
using ZalnoRa.Utils;

namespace ZalnoRa.Tests
{
    public class SettingsTests : IDisposable
    {
        readonly string store = Environment.GetEnvironmentVariable("ZALNORA_SETTINGS");

        public SettingsTests()
        {
            Environment.SetEnvironmentVariable("ZALNORA_SETTINGS", Path.Combine(Path.GetTempPath(), "zalnora-tests", Guid.NewGuid() + ".json"));
        }

        public void Dispose() => Environment.SetEnvironmentVariable("ZALNORA_SETTINGS", store);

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
