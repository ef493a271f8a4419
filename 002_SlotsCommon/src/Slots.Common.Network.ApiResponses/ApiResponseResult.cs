namespace Slots.Common.Network.ApiResponses
{
    /// <summary>
    /// The service codes that a ClientResponse carries on success (ClientResponse.IsError counts 0 to 4 as no error).
    /// </summary>
    public enum ApiResponseResult : long
    {
        SuccessResult = 0,
        SuccessNotificationResult = 1,
        SuccessRequestAuthenticateParametersResult = 2,
        SuccessObjectResult = 3,
        SuccessTennisResult = 4
    }
}
