/*
 * Builds Slot112 scatter animations. The scatter line display uses the regular config and sounds
 * and ends by switching off the anim reel engine. The stop animation runs a Slot112SlotStopAction
 * for every reel engine in parallel.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using System;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot112.Animations
{
    internal class Slot112ScatterAnimationComponent : MultiEngineScatterAnimationComponent
    {
        private readonly Slot112AnimReelEngineComponent _animReelEngineComponent;

        public Slot112ScatterAnimationComponent(Slot112AnimReelEngineComponent animReelEngineComponent)
        {
            _animReelEngineComponent = animReelEngineComponent;
        }

        /// <summary>
        /// The scatter icon list is rebuilt from SlotParams on each call, and the disable step runs
        /// only after the scatter lines have finished.
        /// </summary>
        protected override AbstractIntervalAction BuildScatterLineAnimation(SpinResponse response)
        {
            return new SeriesAction(
                new ScatterLineAction(
                    MachineEnvironment.ReelEngine,
                    response.ViewReels,
                    response.WinLines,
                    MachineEnvironment.LineModel,
                    MachineEnvironment.LineRenderObject,
                    GetRegularSpinConfig(),
                    "repeated",
                    GetRegularSoundModel().GetWinSound(),
                    GetRegularSoundModel().GetStartSpinSound(),
                    MachineEnvironment.SlotParams.ScatterIcons.Select(icon => icon.IconIndex).ToList()),
                _animReelEngineComponent.DisableAnimEngine);
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            // Index i pairs each engine with its sub view reels, its game config and its
            // anticipator. The spin config is picked per engine from the slot state.
            Func<int, AbstractIntervalAction> fill = i => new Slot112SlotStopAction(_reelEngines[i],
                _responseHolder.SubViewReels[i],
                MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]), _gameConfigs[i].AnticipationConfig,
                GetRegularSoundModel(),
                MachineEnvironment.AnticipatorActivator[i]);

            return MultiEngineUtils.CreateActicipationAllEnginesParallelAction(_reelEngines, _gameConfigs, fill);
        }
    }
}
