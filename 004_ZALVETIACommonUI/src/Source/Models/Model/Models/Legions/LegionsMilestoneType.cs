/*
 * Kinds of Legions milestone: a normal one or the final one.
 */
namespace ZALVETIA.Common.UI.Model.Legions.Enums
{
    public enum LegionsMilestoneType
    {
        Normal,
        Final
    }
}
