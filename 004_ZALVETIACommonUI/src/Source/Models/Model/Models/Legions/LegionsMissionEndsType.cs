/*
 * How a Legions mission ended: by the user, by the legion, or successfully.
 */
namespace ZALVETIA.Common.UI.Model.Legions.Enums
{
    public enum LegionsMissionEndsType
    {
        User,
        Legion,
        Successful
    }
}
