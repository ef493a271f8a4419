/*
 * Start popup that raises Showed. Init takes the max as an int and the current re-spins as a long.
 */
namespace ZALVETIA.Common.UI.UserInterface.Popups.ReSpin.SplitedPopups.Start
{
    public interface IStartReSpinPopup
    {
        event System.Action Showed;
        void Init(int maxReSpinAmount, long currentReSpins);
    }
}
