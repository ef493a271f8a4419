/*
 * States of the star store button: available, unavailable, star booster or closed.
 */
namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.StarStore
{
    public enum StarStoreButtonState
    {
        Available,
        Unavailable,
        StarBooster,
        Closed
    }
}
