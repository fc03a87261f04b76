/*
 * Defines an async mPoint payment call taking payment configuration and app constants.
 */
using System.Threading.Tasks;

namespace DallaVex.Shared.Interface.mPoint
{
  public interface ImPointPayService
  {
    Task mPointPaymentAsync(PaymentConfig paymentConfig, mPointAppConstants mPointAppConstant);
  }
}
