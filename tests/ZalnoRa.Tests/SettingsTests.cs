/*
 * Checks Settings against a store of its own from OwnStoreTest: a new store gives an empty filter,
 * a list round-trips in order, and the KVKK flag and text stay separate.
 */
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

            // Null is kept as null rather than read back as an empty list.
            Settings.AnnouncmentFilter = null;
            Assert.Null(Settings.AnnouncmentFilter);
        }

        [Fact]
        public void KvkkConsentAndAgreementTextAreKeptApart()
        {
            Settings.isProfileKVKKLawAccepted = true;
            Settings.ProfileKVKKText = "Aydınlatma metni";
            Assert.True(Settings.isProfileKVKKLawAccepted);
            Assert.Equal("Aydınlatma metni", Settings.ProfileKVKKText);
        }
    }
}
