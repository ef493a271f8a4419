namespace Slots.Common.Network.ApiResponses
{
    /// <summary>
    /// The error codes of the user service's guards (the request's authorization, the client's IP, the
    /// request's signature), which the request conveyor hands back to the caller as answers, not as errors.
    /// </summary>
    public enum UserServiceGuardsErrors : long
    {
        UnauthorizedRequest = 10110,
        ClientIpVerificationFailed = 10111,
        RequestSignVerificationFailed = 10112
    }
}
