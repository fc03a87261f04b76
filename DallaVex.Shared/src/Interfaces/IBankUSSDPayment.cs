/*
 * Defines an async call that takes one bank USSD string.
 */
using System.Threading.Tasks;

namespace DallaVex.Shared.Interfaces
{
  public interface IBankUSSDPayment
  {
    Task USSD(string BankUSSD);
  }
}
