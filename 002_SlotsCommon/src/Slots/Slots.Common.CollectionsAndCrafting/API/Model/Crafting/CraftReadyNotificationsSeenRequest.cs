/*
 * Two internal request shapes: one carries crafts and specials as strings, the other a single
 * craft id with its special flag.
 */
namespace Slots.Common.API.Model.Crafting
{
    internal class CraftReadyNotificationsSeenRequest
    {
        public string crafts;
        public string specials;
    }
    
    internal class CraftReadySeenRequest
    {
        public int craftId;
        public bool special;
    }
}
