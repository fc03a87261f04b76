/*
 * Platform hooks for app version, build number, package name, root detection and exiting, declared
 * in DallaVex rather than DallaVex.Shared.
 */
namespace DallaVex
{
    public interface IAppVersionProvider
    {
        string AppVersion { get; }

        int AppBuild { get; }

        void ExitApplication();

        string PackageName { get; }

        bool CheckIfRooted();

    }
}
