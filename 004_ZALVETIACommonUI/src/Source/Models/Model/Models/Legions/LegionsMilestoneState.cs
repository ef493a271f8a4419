/*
 * States a Legions milestone can be in, from collected through reached and target to not active
 * and not eligible.
 */
namespace ZALVETIA.Common.UI.Model.Legions.Enums
{
    public enum LegionsMilestoneState
    {
        Collected,
        Reached,
        Target,
        NotActive,
        NotEligible
    }
}
