/*
 * Outcomes of a scratch card collect: error, recovered or rewarded.
 */
namespace ZALVETIA.Common.ScratchCard.Models
{
    public enum ScratchCardCollectStatus
    {
        ERROR,
        RECOVERED,
        REWARDED
    }
}
