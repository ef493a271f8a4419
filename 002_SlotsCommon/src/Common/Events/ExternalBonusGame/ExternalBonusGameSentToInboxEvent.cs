/*
 * Holds no fields; its type is the only information it conveys.
 */
namespace Slots.Common.Events.ExternalBonusGame
{
    public class ExternalBonusGameSentToInboxEvent
    {
    }
}
