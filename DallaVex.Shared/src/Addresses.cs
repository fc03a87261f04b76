namespace DallaVex.Shared
{
    /// <summary>
    /// One address of the member profile (UserInfo.addresses); the app reads none of its fields.
    /// </summary>
    public class Addresses
    {
    }
}
