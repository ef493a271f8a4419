/*
 * Carries CtaId, ActionId and InAppId as public writable fields filled by the constructor.
 */
namespace Slots.Common.Events.InAppEvents
{
    public class InAppClickedEvent
    {
        public long CtaId;
        public long ActionId;
        public long InAppId;

        public InAppClickedEvent(long ctaId, long actionId, long inAppId)
        {
            CtaId = ctaId;
            ActionId = actionId;
            InAppId = inAppId;
        }
    }
}
