/*
 * Event payload carrying the integer id of a selected offer model.
 */
namespace Slots.Common.VipCenter
{
    public class VipCenterOfferSelectedEvent
    {
        public VipCenterOfferSelectedEvent(int id)
        {
            ModelId = id;
        }

        public int ModelId { get; }
    }
}
