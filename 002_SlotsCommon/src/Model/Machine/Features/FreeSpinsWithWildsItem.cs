/*
 * Links an integer case id to a free spins amount and a wilds amount.
 */
namespace Slots.Common.API.Model.Machine.Features
{
    public class FreeSpinsWithWildsItem
    {
        public int CaseId { get; set; }
        public int FreeSpinsAmount { get; set; }
        public int WildsAmount { get; set; }
    }
}
