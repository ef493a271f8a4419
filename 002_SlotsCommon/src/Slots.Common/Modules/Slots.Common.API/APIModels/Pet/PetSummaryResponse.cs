/*
 * Pet summary with feature-closed and popup flags and the pet level.
 */
namespace Slots.Common.API.Model.Pet
{
    public class PetSummaryResponse
    {
        public bool FeatureClosed { get; set; }
        public bool PopupShown { get; set; }
        public int PetLevel { get; set; }
    }
}
