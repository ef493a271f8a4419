/*
 * Builds the handling strategy for a given inbox entity.
 */
using Slots.Common.Entities.Inbox;

namespace ZALVETIA.Common.UI.Model.Inbox
{
    public interface IListItemHandlingStrategiesFactory
    {
        IInboxItemHandlingStrategy CreateInboxItemHandlingStrategy(IInboxEntity inboxEntity);
    }
}
