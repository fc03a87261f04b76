namespace DallaVex.Shared.Helpers
{
    /// <summary>
    /// The fixed status messages the services answer with, which
    /// callers compare MessageAPI against.
    /// </summary>
    public static class MessageUtility
    {
        public const string SessionExpaired = "Session Expired";
    }
}
