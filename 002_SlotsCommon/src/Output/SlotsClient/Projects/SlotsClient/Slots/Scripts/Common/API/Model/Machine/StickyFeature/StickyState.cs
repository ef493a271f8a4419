/*
 * Pairs a position id with a rock state string.
 */
namespace Slots.Common.API.Model.Machine.StickyFeature
{
    public class StickyState
    {
        public int PositionId { get; set; }

        public string RockState { get; set; }
    }
}
