/*
 * Defines an async call that sends an exception log request with a Fusillade priority and an
 * authorization string.
 */
using System.Threading.Tasks;
using DallaVex.Shared.Models.AppExceptionLog;
using Fusillade;

namespace DallaVex.Shared.Abstractions.ErrorLog
{
  public interface IAppExceptionLogService
  {

    Task<AppExceptionLogRes> AppExceptionLogAsync(Priority priority, AppExceptionLogReq appExceptionLogReq, string authorization);
  }
}
