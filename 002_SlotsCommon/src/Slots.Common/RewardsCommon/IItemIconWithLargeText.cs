/*
 * Base interface for item icons whose large-text mode can be set but not read.
 */
namespace Slots.Common.RewardsCommon
{
    public interface IItemIconWithLargeText
    {
        bool IsLargeText { set; }
    }
}
