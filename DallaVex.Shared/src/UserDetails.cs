namespace DallaVex.Shared
{
    /// <summary>
    /// Name block of the member profile (Profile.userDetails).
    /// </summary>
    public class UserDetails
    {
        public string prefix { get; set; }
        public string firstName { get; set; }
        public string middleName { get; set; }
        public string lastName { get; set; }
    }
}
