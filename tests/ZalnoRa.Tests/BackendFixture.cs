using System;
using System.Linq;
using Backend;
using Microsoft.AspNetCore.Builder;
using Xunit;
using ZalnoRa.Utils;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZalnoRa.Tests
{
    /// <summary>
    /// The backend stand-in on a free loopback port, started once for all tests, with the app's
    /// settings store in a fresh file pointing at it. Tests keep apart by using devices of their own.
    /// </summary>
    public class BackendFixture : IDisposable
    {
        readonly WebApplication app;

        public BackendFixture()
        {
            app = BackendHost.Create(new[] { "--urls", "http://127.0.0.1:0" });
            app.StartAsync().GetAwaiter().GetResult();
            Url = app.Urls.First() + "/";
            OwnStoreTest.UseNewStore();
            Settings.ApiUrlHost = Url + "api/";
            Settings.WebUrlHost = Url;
        }

        public string Url { get; }

        public void Dispose() => app.StopAsync().GetAwaiter().GetResult();
    }

    [CollectionDefinition("backend")]
    public class BackendCollection : ICollectionFixture<BackendFixture>
    {
    }
}
