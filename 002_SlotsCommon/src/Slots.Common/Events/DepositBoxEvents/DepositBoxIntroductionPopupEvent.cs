/*
 * Event whose ForceUpdateData flag is false unless the sender sets it.
 */
namespace Slots.Common.Events.DepositBoxEvents
{
    public class DepositBoxIntroductionPopupEvent
    {
        public bool ForceUpdateData { get; set; }
    }
}
