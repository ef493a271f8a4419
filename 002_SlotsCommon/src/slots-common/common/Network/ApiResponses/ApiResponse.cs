/*
 * Wraps a server reply mapped by FluorineFx, where result carries the payload and service carries
 * the status. Its properties derive error state, code and text from service, and treat a missing
 * service as success.
 */
using FluorineFx;
using FluorineFx.Mapping;

namespace Slots.Common.Network.ApiResponses
{
    [RpcObject("com.telrania.casino.common.messages.responses.ClientResponse")]
    public class ApiResponse
    {
        public object result { get; set; }
        public ServiceMessage service { get; set; }

        public bool IsError
        {
            get
            {
                // An error is any code outside the five success codes. A null service is never an
                // error.
                if (service != null &&
                    service.errorCode != (long)ApiResponseResult.SuccessResult &&
                    service.errorCode != (long)ApiResponseResult.SuccessNotificationResult &&
                    service.errorCode != (long)ApiResponseResult.SuccessRequestAuthenticateParametersResult &&
                    service.errorCode != (long)ApiResponseResult.SuccessObjectResult &&
                    service.errorCode != (long)ApiResponseResult.SuccessTennisResult)
                {
                    return true;
                }

                return false;
            }
        }

        public long ErrorCode
        {
            get
            {
                if (service != null)
                {
                    return service.errorCode;
                }
                // With no service this reports SuccessResult, which matches IsError returning
                // false.
                return (long)ApiResponseResult.SuccessResult;
            }
        }

        public string ErrorDescription
        {
            get
            {
                if (service != null)
                {
                    if (service.errorDescription != null)
                    {
                        return service.errorDescription;
                    }
                    // With a null description, the text falls back to this success message that
                    // includes the numeric errorCode.
                    return string.Format("Successful! Code: {0}", service.errorCode);
                }
                // Returned only when no service object came back.
                return "No Error";
            }
        }
    }
}
