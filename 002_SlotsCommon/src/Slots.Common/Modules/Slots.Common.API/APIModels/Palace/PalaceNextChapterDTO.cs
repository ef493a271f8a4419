/*
 * Next chapter entry in a season: id, type and reward bundle id.
 */
namespace Slots.Common.API.Model.Palace
{
    public class PalaceNextChapterDTO
    {
        public int Id { get; set; }
        public string Type { get; set; }
        public int RewardBundleId { get; set; }
    }
}
