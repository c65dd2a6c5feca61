using System;
using System.IO;

namespace ZalnoRa.Tests
{
    /// <summary>
    /// Base of the tests of the app's rules that read or write Settings: each gets a settings
    /// store of its own, and the one before is put back afterwards.
    /// </summary>
    public abstract class OwnStoreTest : IDisposable
    {
        readonly string store = Environment.GetEnvironmentVariable("ZALNORA_SETTINGS");

        protected OwnStoreTest()
        {
            UseNewStore();
        }

        public static void UseNewStore() =>
            Environment.SetEnvironmentVariable("ZALNORA_SETTINGS", Path.Combine(Path.GetTempPath(), "zalnora-tests", Guid.NewGuid() + ".json"));

        public void Dispose() => Environment.SetEnvironmentVariable("ZALNORA_SETTINGS", store);
    }
}
