/*
 * Settable pay table entry: an int combination type paired with a long reward.
 */
namespace Slots.Common.API.Model.Collectibles
{
    public interface IAwmPayTable
    {
        int combinationType { get; set; }
        long reward { get; set; }
    }
}
