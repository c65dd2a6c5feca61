using System.Collections.Generic;

namespace ZalnoRa.Tests
{
    /// <summary>
    /// Settings of a device that has already seen the backend's home-page popup, so the home page
    /// opens without it.
    /// </summary>
    static class PopupSeen
    {
        public static Dictionary<string, string> Settings(BackendFixture backend) => new Dictionary<string, string>
        {
            ["PopupPictureDescriptionKey"] = "Moda Fuarı 2026 kayıtları açıldı.",
            ["PopupPictureUrlKey"] = backend.Url + "media/popup-moda-fuari.png"
        };
    }
}
