using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot189
{
    /// <summary>The regular spin of slot 189's engines (the multi engine regular spin).</summary>
    public class Slot189RegularSpinAnimationComponent : MultiEngineRegularSpinAnimationComponent
    {
    }

    /// <summary>
    /// The scatter (free spins trigger) spin of slot 189's engines: the engines stop with the landing animators showing
    /// the icons as they land (as 249's scatter stop does), and the scatter win lines are the regular engine's (the
    /// module gives its index; 245 and 269 build it on their landing animators and regular engine too).
    /// </summary>
    public class Slot189ScatterAnimationComponent : MultiEngineScatterAnimationComponent
    {
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly int _regularEngineIndex;

        public Slot189ScatterAnimationComponent(IList<ILandingAnimator> landingAnimators, int regularEngineIndex)
        {
            _landingAnimators = landingAnimators;
            _regularEngineIndex = regularEngineIndex;
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);
            return MultiEngineUtils.CreateActicipationAllEnginesParallelAction(_reelEngines, _gameConfigs, i =>
                new SequentialAnticipatedSlotStopActionWithLandingAnimation(i, _reelEngines[i], _responseHolder.SubViewReels[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]), _gameConfigs[i].AnticipationConfig,
                    GetRegularSoundModel(), MachineEnvironment.AnticipatorActivator?[i], _landingAnimators));
        }

        protected override AbstractIntervalAction BuildScatterLineAnimation(SpinResponse response)
        {
            var i = _regularEngineIndex;
            return new ScatterLineAction(_reelEngines[i], _responseHolder.SubViewReels[i], _responseHolder.SubWinLines[i],
                _slotParams.MultiLineModels[i], _linesRenderObjects[i], MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
                "repeated", GetRegularSoundModel().GetWinSound(), GetRegularSoundModel().GetStartSpinSound(),
                _slotParams.Params[i].ScatterIcons.Select(icon => icon.IconIndex));
        }
    }

    /// <summary>The bonus spin of slot 189's engines.</summary>
    public class Slot189BonusAnimationComponent : MultiEngineBonusAnimationComponent
    {
    }

    /// <summary>The free spins of slot 189, that respins may interrupt (the respins free spin animation).</summary>
    public class Slot189FreeSpinsAnimationComponent : MultiEngineRespinFreeSpinAnimationComponent
    {
        public Slot189FreeSpinsAnimationComponent(IGameStateMachine<SpinResponse> stateMachine) : base(stateMachine)
        {
        }
    }
}
