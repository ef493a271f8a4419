/*
 * Reward entry naming a package id and a pick amount.
 */
namespace Slots.Common.API.Model.Pachinko
{
    public class PachinkoRewardModel
    {
        public int PackageId { get; set; }
        public int PickAmount { get; set; }
    }
}
