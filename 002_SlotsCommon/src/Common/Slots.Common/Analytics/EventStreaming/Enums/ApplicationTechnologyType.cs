/*
 * The two technology types an application can be tagged with, CS and TS.
 */
namespace Slots.Common.Analytics.EventStreaming.Enums
{
    public enum ApplicationTechnologyType
    {
        CS,
        TS
    }
}
