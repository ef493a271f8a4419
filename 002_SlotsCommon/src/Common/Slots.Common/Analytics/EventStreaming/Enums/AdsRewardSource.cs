/*
 * Names the two sources an ads reward can be reported from, Sdk or Message.
 */
namespace Slots.Common.Analytics.EventStreaming.Enums
{
    public enum AdsRewardSource
    {
        Sdk,
        Message
    }
}
