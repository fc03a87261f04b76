/*
 * Fixed names for wallet pass templates: a project type and name, and one production template name
 * per membership tier and platform.
 */
namespace DallaVex.Shared
{
    public static class UrbanAirshipPassTemplate
    {
        /// <summary>
        /// These are static readonly, not const, so the strings are read at run time rather than
        /// copied into calling assemblies.
        /// </summary>
        public static readonly string SelroRiaProjectType = "loyalty";
        public static readonly string SelroRiaProjectName = "Membership Card";
    }
    public static class UrbanAirshipMembershipCardList
    {
        /// <summary>
        /// Five tiers, each with an Android and an iOS name that differ only in the platform word.
        /// </summary>
        public static readonly string BlueAndroidName = "BlueMembershipCardAndroidPROD";
        public static readonly string BlueiOSName = "BlueMembershipCardApplePROD";
        public static readonly string WelcomeAndroidName = "WelcomeMembershipCardAndroidPROD";
        public static readonly string WelcomeiOSName = "WelcomeMembershipCardApplePROD";
        public static readonly string SliverAndroidName = "SilverMembershipCardAndroidPROD";
        public static readonly string SliveriOSName = "SilverMembershipCardApplePROD";
        public static readonly string GoldAndroidName = "GoldMembershipCardAndroidPROD";
        public static readonly string GoldiOSName = "GoldMembershipCardApplePROD";
        public static readonly string PlatinumAndroidName = "PlatinumMembershipCardAndroidPROD";
        public static readonly string PlatinumiOSName = "PlatinumMembershipCardApplePROD";
    }
}
