/*
 * A choice to confirm or decline, serialized as CONFIRM or DECLINE.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.TelraniaSocialNetwork
{
    public enum ConfirmAllResultOperation
    {
        [Value("CONFIRM")]
        Confirm,
        [Value("DECLINE")]
        Decline
    }
}
