/*
 * Contract for reading the app's version number and build number as strings.
 */
namespace ZalnoRa.ServiceClients
{
    public interface IAppVersionAndBuild
    {
        string GetVersionNumber();
        string GetBuildNumber();
    }
}
