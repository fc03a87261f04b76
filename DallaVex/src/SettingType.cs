/*
 * Setting kinds numbered explicitly from 1, so the default zero matches none.
 */
namespace DallaVex
{
    public enum SettingType
    {
       Language = 1,
       Default_Airport = 2,
       Push_Notification = 3,
       Location_Service = 4,
       DeploymentEnvironment = 5,
       ChangeEndpoint = 6,
       Exit = 7
    }
}
