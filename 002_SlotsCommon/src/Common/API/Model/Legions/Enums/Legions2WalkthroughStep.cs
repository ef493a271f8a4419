/*
 * Walkthrough steps, untagged; values 0 to 4 follow the declared order.
 */
namespace Slots.Common.API.Model.Legions.Enums
{
    public enum Legions2WalkthroughStep
    {
        RaceStartStep,
        HowToStep,
        MainScreenStep,
        ChestPopupStep,
        TimerStep
    }
}
