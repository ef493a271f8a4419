/*
 * Boost display kinds; None is zero and the default.
 */
namespace ZALVETIA.Common.Model.BoostMode.Model
{
    public enum BoostType
    {
        None,
        Boost,
        BoostHighlight
    }
}
