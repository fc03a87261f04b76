/*
 * Defines an async login call taking a login request and a Fusillade priority.
 */
using System.Threading.Tasks;
using Fusillade;

namespace DallaVex.Shared.Abstractions.SelroRia
{
  public interface ISelroRiaLoginService
  {
    Task<UserLoginRes> LoginIfNotYetAsync(UserLogInBOReq loginRequest, Priority priority);
  }
}
