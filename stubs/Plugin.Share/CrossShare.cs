/*
 * Stand-in for the Plugin.Share package (Xam.Plugin.Share): the phone's share sheet, printed as
 * "[share] <text>".
 */
using System;
using System.Threading.Tasks;
using Plugin.Share.Abstractions;

namespace Plugin.Share.Abstractions
{
    /// <summary>
    /// The package's ShareMessage also carries Title and Url; this stub keeps only Text.
    /// </summary>
    public class ShareMessage
    {
        public string Text { get; set; }
    }

    public class ShareOptions
    {
    }
}

namespace Plugin.Share
{
    public static class CrossShare
    {
        public static IShare Current { get; } = new ShareSheet();
    }

    public interface IShare
    {
        Task<bool> Share(ShareMessage message, ShareOptions options = null);
    }

    class ShareSheet : IShare
    {
        public Task<bool> Share(ShareMessage message, ShareOptions options = null)
        {
            Console.WriteLine("[share] " + message.Text);
            return Task.FromResult(true);
        }
    }
}
