/*
 * Results of the machine-unlocked popup: closed, play now or later.
 */
namespace ZALVETIA.Common.UserInterface.Popups
{
    public enum MachineUnlockedPopupResult
    {
        Closed,
        PlayNow,
        Later
    }
}
