/*
 * Empty type with no members; it carries no data of its own.
 */
namespace Slots.Common.RewardsCommon.SkuModel
{
    public class NullSkuData     
    {
    }
}
