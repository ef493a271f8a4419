/*
 * Describes a scratch-card SKU payload and sorts it into one of two kinds using its asset key; the
 * event type sits in a separate nested source object.
 */
namespace Slots.Common.API.Model.ScratchService.DTO
{
    public class ScratchCardSkuData
    {
        public string AssetKey { get; set; }

        /// <summary>
        /// A null AssetKey marks a collectible card, and any other value makes IsWinnerScratchCard
        /// true, so the two flags are always opposite.
        /// </summary>
        public bool IsCollectibleScratchCard => AssetKey == null;

        public bool IsWinnerScratchCard => !IsCollectibleScratchCard;

        public int CardId { get; set; }

        public SourceInfo Source { get; set; }
    }

    public class SourceInfo
    {
        public string EventType { get; set; }
    }
}
