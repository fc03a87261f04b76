/*
 * Orders log severities from Verbose (0) to Critical (4) by implicit values.
 */
namespace DallaVex.Shared.Models.AppExceptionLog
{
  public enum SeverityLevel
  {
    Verbose,
    Information,
    Warning,
    Error,
    Critical,
  }
}
