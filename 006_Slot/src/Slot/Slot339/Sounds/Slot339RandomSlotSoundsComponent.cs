/*
 * Narrows when the inherited random slot sounds may play: the base check must pass, the game must
 * be in regular spins, and both the previous and the current response must have no free spins and
 * no re-spins.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot326.Sounds;

namespace TelmeRia.Slot.Slot.Slot339.Sounds
{
    public class Slot339RandomSlotSoundsComponent : Slot326RandomSlotSoundsComponent
    {
        private readonly ICondition _isBaseGame;

        public Slot339RandomSlotSoundsComponent(
            IConditionProvider conditionProvider, 
            ISlotSceneProvider slotSceneProvider, 
            IGameStateMachine<SpinResponse> stateMachine,
            bool isMultipler = false) 
            : base(slotSceneProvider, stateMachine, isMultipler)
        {
            _isBaseGame = conditionProvider.GetCondition<ICondition>("IsRegularSpins");
        }

        protected override bool CanRun(SpinResponse current, SpinResponse previous)
        {
            // The property pattern fails on null, so with no previous response this is false; a
            // previous ReSpinCount of 2 with a current one of 0 also blocks the sounds.
            var isRespinsStop = previous is { ReSpinCount: 0 } && current is { ReSpinCount: 0 };
            // A null previous response or a null FreeSpins list makes the comparison with 0 false.
            var isFsOver = previous?.FreeSpins?.Count == 0 && current.FreeSpins.Count == 0;
            return base.CanRun(current, previous) && _isBaseGame.IsSatisfied() && isFsOver && isRespinsStop;
        }
    }
}
