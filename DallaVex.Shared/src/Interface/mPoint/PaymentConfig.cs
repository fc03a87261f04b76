/*
 * Gives each supported payment method a fixed name, short name and numeric card type. A private
 * nested class per method implements IPaymentConfig with constant values, and its Payment property
 * copies them into a new PaymentConfig. Static fields then expose one such copy per method.
 * Callers read those shared instances rather than the nested classes.
 */
namespace DallaVex.Shared.Interface.mPoint
{
    public class PaymentConfig  
    {
        public string PaymentName;
        public string PaymentShortName;
        public int PaymentCardType;

        /// <summary>
        /// Leaves both names null and the card type at 0.
        /// </summary>
        public PaymentConfig()
        {

        }

        /// <summary>
        /// Copies the three values from the interface. A null argument throws
        /// NullReferenceException when the first property is read.
        /// </summary>
        public PaymentConfig(IPaymentConfig Payment)
        {
            PaymentName = Payment.PaymentName;
            PaymentCardType = Payment.PaymentCardType;
            PaymentShortName = Payment.PaymentShortName;
        }

        /// <summary>
        /// The nested classes are private, so code outside reaches these values only through the
        /// static fields below.
        /// </summary>
        private class WeChatPayment : IPaymentConfig
        {
            public string PaymentName => "WeChat Pay";
            public string PaymentShortName => "wechat";
            public int PaymentCardType => 39;

            /// <summary>
            /// Each read builds a fresh PaymentConfig.
            /// </summary>
            public PaymentConfig Payment => new PaymentConfig(this);
        }

        private class AliPayPayment : IPaymentConfig
        {
            public string PaymentName => "AliPayPayment";
            public string PaymentShortName => "alipay";
            public int PaymentCardType => 32;


            public PaymentConfig Payment => new PaymentConfig(this);
        }

        private class AliPayChinesePayment : IPaymentConfig
        {
            public string PaymentName => "AliPayCHINESEPayment";
            public string PaymentShortName => "alipay_chinese";


            public int PaymentCardType => 40;


            public PaymentConfig Payment => new PaymentConfig(this);
        }

        private class PaypalPayment : IPaymentConfig
        {
            public string PaymentName => "PayPalPayment";
            public string PaymentShortName => "PayPal";


            public int PaymentCardType => 28;


            public PaymentConfig Payment => new PaymentConfig(this);
        }

        private class VisaCheckoutPayment : IPaymentConfig
        {
            public string PaymentName => "VCOPayment";
            public string PaymentShortName => "vco";


            public int PaymentCardType => 16;


            public PaymentConfig Payment => new PaymentConfig(this);
        }

        private class GooglePayment : IPaymentConfig
        {
            public string PaymentName => "Google Pay";


            public int PaymentCardType => 41;
            public string PaymentShortName => "googlepay";


            public PaymentConfig Payment => new PaymentConfig(this);
        }

        private class AndroidPayment : IPaymentConfig
        {
            public string PaymentName => "Android Pay";


            public int PaymentCardType => 27;
            public string PaymentShortName => "androidpay";



            public PaymentConfig Payment => new PaymentConfig(this);
        }

        /// <summary>
        /// Provides the fallback entry, with "UNKNOWN" as both name and short name.
        /// </summary>
        private class UnknownPayment : IPaymentConfig
        {
            public string PaymentName => "UNKNOWN";


            public int PaymentCardType => 13;
            public string PaymentShortName => "UNKNOWN";


            public PaymentConfig Payment => new PaymentConfig(this);
        }

        /// <summary>
        /// Each field is created once when the class is first initialized, so every caller gets the
        /// same instance. These fields are public and not readonly, so a change made through one
        /// caller is seen by all.
        /// </summary>
        public static PaymentConfig WeChatPay = new WeChatPayment().Payment;
        public static PaymentConfig AliPay = new AliPayPayment().Payment;
        public static PaymentConfig AliPayChinese = new AliPayChinesePayment().Payment;
        public static PaymentConfig Paypal = new PaypalPayment().Payment;
        public static PaymentConfig VisaCheckout = new VisaCheckoutPayment().Payment;
        public static PaymentConfig GooglePay = new GooglePayment().Payment;
        public static PaymentConfig AndroidPay = new AndroidPayment().Payment;
        public static PaymentConfig Unknown = new UnknownPayment().Payment;
    }
}
