/*
 * Switches the slot background between its respin, free spin and base game looks by posting a
 * state event to the slot_ctrl node. The event is chosen from three named conditions at call time.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System;

namespace TelmeRia.Slot.Slot.Slot401.Features.Respins.Background
{
    public class Slot401BackgroundController
    {
        private readonly Lazy<ControlNode> _background;
        private readonly ICondition _isReSpins;
        private readonly ICondition _isReSpinsEnd;
        private readonly ICondition _isFreeSpins;

        public Slot401BackgroundController(ISlotSceneProvider sceneProvider, IConditionProvider conditionProvider)
        {
            _background = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("slot_ctrl"));
            _isReSpins = conditionProvider.GetCondition<ICondition>("IsReSpins");
            _isReSpinsEnd = conditionProvider.GetCondition<ICondition>("IsReSpinsEnd");
            _isFreeSpins = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
        }

        public void ChangeBackground()
        {
            // The order of checks matters. Respins take priority over free spins, but on the spin
            // where IsReSpinsEnd holds, the respin look is dropped and the check falls through to
            // free spins ("fs") or base game ("bg").
            if (_isReSpins.IsSatisfied() && !_isReSpinsEnd.IsSatisfied())
            {
                _background.Value.PostStateMachineEvent("rs");
            }
            else if(_isFreeSpins.IsSatisfied())
            {
                _background.Value.PostStateMachineEvent("fs");
            }
            else
            {
                _background.Value.PostStateMachineEvent("bg");
            }
        }    
    }
}
