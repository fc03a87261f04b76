/*
 * Backend environments the app can target; PROD comes first, so it is the default 0.
 */
namespace DallaVex.Shared
{
    public enum DeploymentEnvironment
    {
        PROD,
        CERT,
        INTEGRATED
    }
}
