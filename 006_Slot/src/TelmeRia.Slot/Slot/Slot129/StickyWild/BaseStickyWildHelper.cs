using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot129
{
    /// <summary>
    /// The sticky wild of a machine: the icon id that sticks (each machine's module gives it), and whether sticking
    /// is on for a response: while the free spins go on, their last spin included.
    /// </summary>
    public class BaseStickyWildHelper
    {
        public BaseStickyWildHelper(int stickyWildId)
        {
            StickyWildId = stickyWildId;
        }

        public int StickyWildId { get; }

        public virtual bool IsActive(SpinResponse response)
        {
            return SpinOutcome.HasFreeSpins(response) || SpinOutcome.IsFreeSpinsEnd(response);
        }
    }
}
