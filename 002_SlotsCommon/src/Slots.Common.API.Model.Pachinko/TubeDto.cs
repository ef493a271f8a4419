/*
 * Read-only view of a tube, built from a TubeInfo. The ids, boost flag and multiplier are fixed in
 * the constructor, while BundleItems can still be replaced afterwards.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Payments;

namespace Slots.Common.API.Model.Pachinko
{
    public class TubeDto
    {
        public int Id { get; }
        public int TypeId { get; }
        public bool IsBoost { get; }
        public float Multiplier { get; }
        public List<BundleItems<PachinkoRewardModel>> BundleItems { get; set; }

        public TubeDto(TubeInfo tubeInfo)
        {
            Id = tubeInfo.TubeId;
            TypeId = tubeInfo.BallTypeId;
            IsBoost = tubeInfo.Boosted;
            // Converted to float, so a wider source value keeps only float precision.
            Multiplier = (float)tubeInfo.Multiplier;
            BundleItems = tubeInfo.BundleItems;
        }
    }
}
