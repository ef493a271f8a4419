/*
 * Two tooltip states for the boost top panel; Lock is zero and the default.
 */
namespace ZALVETIA.Common.Model.BoostMode.TopPanel
{
    public enum BoostTooltipState
    {
        Lock,
        Maintenance
    }
}
