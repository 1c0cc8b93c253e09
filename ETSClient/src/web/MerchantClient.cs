/*
 * Concrete client that passes sign and verify straight to the base helpers. sign returns a
 * signature or a "code:message" error string; verify returns the check result.
 */
namespace ETSClient.com.tortara.ets.client.web 
{
    public class MerchantClient : AbstractMerchantClient
    {
        public override string sign(RequestOrder requestOrder)
        {
            return generateSignMsg(requestOrder);
        }

        public override bool verify(PaymentResult paymentResult)
        {
            return verifySignMsg(paymentResult);
        }

        public string test()
        {
            return "this is a test string";
        }
    }
}
