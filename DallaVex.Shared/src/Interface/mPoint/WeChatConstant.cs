/*
 * Holds one fixed URL scheme string that only code in this assembly can see.
 */
namespace DallaVex.Shared.Interface.mPoint
{
    public static class WeChatConstant
    {
        internal static string UrlScheme = "WECHAT_APP_ID";
    }
}
