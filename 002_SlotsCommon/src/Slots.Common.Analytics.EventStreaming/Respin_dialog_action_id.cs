/*
 * Enumerates five respin dialog actions with explicit integer values 0 to 4.
 */
namespace Slots.Common.Analytics.EventStreaming
{
    public enum Respin_dialog_action_id
    { 
        X_Button = 0,
        SpinAgainButton = 1,
        SpinNowButton = 2,
        CollectButton = 3,
        None = 4
    }
}
