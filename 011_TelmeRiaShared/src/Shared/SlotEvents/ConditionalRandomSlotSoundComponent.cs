/*
 * Narrows the base random-sound component so it plays only when the condition registered under
 * "RandomSoundPlay" holds for the current spin response. The condition is looked up once in the
 * constructor, and CanRun checks only the current response, ignoring the previous one.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;

namespace TelmeRia.Shared.Slot.SoundsComponents
{
    public class ConditionalRandomSlotSoundComponent : RandomSlotSoundsComponent
    {
        
        private readonly ICondition<SpinResponse> _canRunCondition;

        public ConditionalRandomSlotSoundComponent(ISlotSceneProvider slotSceneProvider,
            IGameStateMachine<SpinResponse> stateMachine, IConditionProvider conditionProvider) : base(slotSceneProvider, stateMachine,
            false)
        {
            _canRunCondition = conditionProvider.GetGenericCondition<SpinResponse>("RandomSoundPlay");
        }

        protected override bool CanRun(SpinResponse current, SpinResponse previous)
        {
            return _canRunCondition.IsSatisfied(current);
        }
    }
}
