/*
 * Six pass display states. None is 0, so a value that was never set reads as None.
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter.BingePage
{
    public enum QuestCenterPrimePassStates
    {
        None,
        Regular,
        SubscriptionCanceled,
        RegularAndSubscribe,
        SubscriptionActivated,
        TimerWeekly
    }
}
