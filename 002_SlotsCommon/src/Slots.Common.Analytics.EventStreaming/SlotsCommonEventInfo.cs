/*
 * Event builder whose name is the SlotsCommonEventNames member name, taken through ToString.
 * is_registration passes the flag as a string to AddArgument with the key "is_registration" and
 * returns the same instance for chaining.
 */
using Slots.Common.Analytics;
using Slots.Common.Analytics.EventStreaming;

namespace Slots.Common.Analytics.EventStreaming
{
    public class SlotsCommonEventInfo : EventInfo
    {
        public SlotsCommonEventInfo(SlotsCommonEventNames eventName) : base(eventName.ToString()) { }

        public SlotsCommonEventInfo is_registration(bool firstLogin)
        {
            // bool.ToString yields "True" or "False", capitalised.
            AddArgument(firstLogin.ToString(), "is_registration");
            return this;
        }
    }

    public enum SlotsCommonEventNames
    {
        LOGIN_COMPLETE,
    }
}
