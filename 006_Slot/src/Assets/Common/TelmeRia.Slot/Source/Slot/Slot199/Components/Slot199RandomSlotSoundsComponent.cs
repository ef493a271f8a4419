using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot199.Components
{
    /// <summary>
    /// Slot 199's random sounds (randomSound_N of the sound scene), as the common component plays them, but not while
    /// respins go on (slots 287 and 382 add it too).
    /// </summary>
    internal class Slot199RandomSlotSoundsComponent : RandomSlotSoundsComponent
    {
        public Slot199RandomSlotSoundsComponent(ISlotSceneProvider slotSceneProvider,
            IGameStateMachine<SpinResponse> stateMachine)
            : base(slotSceneProvider, stateMachine)
        {
        }

        protected override bool CanRun(SpinResponse current, SpinResponse previous)
        {
            return base.CanRun(current, previous) && current.ReSpinCount == 0;
        }
    }
}
