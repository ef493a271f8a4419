using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Scale;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot592.Animation.Grid;
using TelmeRia.Slot.Slot.SlotCrown.Animations;
using TelmeRia.Slot.Slot.SlotMax7531Line.Scenes;
using TelmeRia.Slot.Slot.SlotMax5X3Lines.Animations;
using TelmeRia.Slot.Slot.SlotMax5Feature.Animations;
using TelmeRia.Slot.Slot.SlotMax6x5.Animations.ReelsStop.Stopping;
using TelmeRia.Shared.ReelEngine.Async;
using TelmeRia.Slot.Slot.SlotVikings.Animations;
using TelmeRia.Slot.Slot.Slot592.Animation;
using TelmeRia.Slot.Slot.SlotNina.Animations;
using Monosyne.Actions.Interval;
using TelmeRia.Slot.Slot.Slot592.Machines;
using TelmeRia.Slot.Slot.SlotMax7531Line.Animations;
using TelmeRia.Slot.Slot.SlotMax5X3Lines.Machines;
using TelmeRia.Slot.Slot.SlotMax5Feature.Machines;
using TelmeRia.Slot.Slot.Slot211.Animations;
using TelmeRia.Slot.Slot.SlotNeon.Animations;
using TelmeRia.Slot.Slot.SlotMax_7636Line.Animations;
using TelmeRia.Slot.Slot.Slot7531Line.Animations;
using TelmeRia.Slot.Slot.SlotMax6x5.Animations.Multipliers;
using TelmeRia.Slot.Slot.Slot493;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Slot.Slot236.Animations;
using TelmeRia.Core.Reels.Async;
using TelmeRia.Slot.Slot.SlotMax5X7Lines.Machines;
using TelmeRia.Slot.Slot.SlotBonusReveal.Animations;
using TelmeRia.Slot.Slot.SlotNina.Machines;
using TelmeRia.Slot.Actions.Layers;
using TelmeRia.Slot.Actions.ReelMachines.ReelsDeceleration.EngineAccelerations;
using TelmeRia.Slot.Slot.SlotMax5X3PortalBonus.Animations;

namespace TelmeRia.Slot.Slot.Slot237.Animations
{
    class Slot237FreeSpinsAnimationComponent : MultiEngineScaleFreeSpinAnimationComponent
    {
        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot237FreeSpinsAnimationComponent(IList<ILandingAnimator> landingAnimators)
        {
            _landingAnimators = landingAnimators;
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response, ISpinConfig spinConfig, TelmeRia.Core.Sounds.IReelSoundModel soundModel)
        {
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);

            return MultiEngineUtils.CreateActicipationAllEnginesParallelAction(_reelEngines, _gameConfigs,
                i => new SequentialAnticipatedSlotStopActionWithLandingAnimation(
                    i,
                    _reelEngines[i], 
                    _responseHolder.SubViewReels[i],
                    _gameConfigs[i].FreeSpinConfig,
                    _gameConfigs[i].AnticipationConfig,
                    soundModel,
                    MachineEnvironment.AnticipatorActivator[i],
                    _landingAnimators));
        }
        //CreateSlotStopAction()
    }
}
