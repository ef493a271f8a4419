/*
 * Describes one ticket package type by id, name and a priority value.
 */
namespace Slots.Common.API.Model.LotteryTickets
{
    public class PackageTypeResponse
    {
        public long TypeId { get; set; }
        public string Name { get; set; }
        public int Priority { get; set; }
    }
}
