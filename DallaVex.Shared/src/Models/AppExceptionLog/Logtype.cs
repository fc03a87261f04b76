/*
 * Numbers log source types from 1 to 8; Android and iOS reuse the values of ANDROID_MOBILE (4) and
 * IOS_MOBILE (5).
 */
namespace DallaVex.Shared.Models.AppExceptionLog
{
  public enum Logtype
  {
    SABRE = 1,
    API = 2,
    API_REQ_RES = 3,
    ANDROID_MOBILE = 4,
    IOS_MOBILE = 5,
    FLOCASH = 6,
    PAYMENT = 7,
    SUCCESS = 8,
    Android = ANDROID_MOBILE,
    iOS = IOS_MOBILE,
  }
}
