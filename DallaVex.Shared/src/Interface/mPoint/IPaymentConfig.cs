/*
 * Exposes a payment's name, short name, card type code and configuration, all read-only.
 */
namespace DallaVex.Shared.Interface.mPoint
{
  public interface IPaymentConfig
  {
    string PaymentName { get; }

    int PaymentCardType { get; }

    string PaymentShortName { get; }

    PaymentConfig Payment { get; }
  }
}
