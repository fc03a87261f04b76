/*
 * Declares the Refit contract for posting app exception logs, and a holder exposing three clients
 * of it named after Fusillade priority levels.
 */
using System.Threading.Tasks;
using DallaVex.Shared.Models.AppExceptionLog;
using Fusillade;
using Refit;

namespace DallaVex.Shared.Abstractions.ErrorLog
{
  public interface IApiExceptionLogService
  {
    IAppExceptionLogApi Speculative { get; }

    IAppExceptionLogApi UserInitiated { get; }

    IAppExceptionLogApi Background { get; }
  }
  [Headers("Accept: application/json")]
  public interface IAppExceptionLogApi
  {
    /// <summary>
    /// Refit sends the authorization argument as the Authorization header exactly as given, so
    /// callers pass the full value.
    /// </summary>
    [Post("/_masterdatasvc-masterdata/V1.0/api/AppException/Add")]
    Task<AppExceptionLogRes> AppExceptionLog(
      [Body] AppExceptionLogReq appExceptionLogReq,
      [Header("Authorization")] string authorization);
  }
}
