/*
 * Holds version-check data on top of the shared operation result: the available app version,
 * whether upgrading is forced or recommended, the messages to show and an app path.
 */
namespace DallaVex
{
    public class AppVersionResponse : Shared.OperationResult
    {
        public int? VersionSequence { get; set; }
        public string AppVersion { get; set; }
        public bool ForceUpgrade { get; set;}
        public bool RecommendForUpdate { get; set; }
        public bool? Status { get; set;}
        public string ForceMessage { get; set; }
        public string UpgaradeMessage { get; set; }
        public string AppPath { get; set; }
        public AppPlatform? Platform { get; set; } 
    }
}
