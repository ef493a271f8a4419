/*
 * Holds a single coin amount as a long, with no attributes.
 */
namespace Slots.Common.API.Model.Album
{
    public class FinishReward
    {
        public long Coins { get; set; }
    }
}
