using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot30
{
    /// <summary>
    /// Slot 30's going on after its pick scatter game: as every machine's, where the game was (from the scatter to the
    /// end of the free spins when the scatter came on the last free spin).
    /// </summary>
    public class Slot30ScatterResumeStateMachineBehavior : ScatterResumeStateMachineBehavior
    {
        public Slot30ScatterResumeStateMachineBehavior(ResponseHolder<SpinResponse> responseHolder) : base(responseHolder)
        {
        }
    }
}
