/*
 * Names respin dialog impression, cancel and completion events, plus a provider buy dialog
 * impression, numbered 0 to 4.
 */
namespace Slots.Common.Analytics.EventStreaming
{
    public enum SBR_EventName
    { 
        RESPIN_DIALOG_IMPRESSION_SUCCESS = 0,
        RESPIN_DIALOG_IMPRESSION_FAIL = 1,
        RESPIN_DIALOG_ACTION_CANCEL = 2,
        RESPIN_DIALOG_ACTION_COMPLETED = 3,
        PROVIDER_BUY_DIALOG_IMPRESSION = 4
    }
}
