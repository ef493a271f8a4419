/*
 * Names the keys under which request data is filed for analytics.
 */
namespace Slots.Common.API.RequestConveyor
{
    public enum RequestAnalyticsKeys
    {
        TypeInfo,
        RpcAddress,
        AdditionalData,
        ErrorCode
    }
}
