/*
 * Adjusts the regular spin animation of the scaled multi-engine base: the slot stop action is
 * replaced by an empty one, and when the fast-spin feature is on, the start animation becomes a
 * fast-spin start on every engine in parallel while the line animation is replaced by an empty
 * action.
 */
using TelmeRia.Core;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.FastSpin.Actions;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Scale;
using Monosyne.Actions.Interval;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot409.Action.Spin
{
    // ReSharper disable once ClassNeverInstantiated.Global
    internal class Slot409MultiEngineRegularSpinAnimationComponent : MultiEngineScaleRegularSpinAnimationComponent
    {
        /// <summary>
        /// Its IsFastSpinFeatureEnabled flag is read each time an action is built, so the choice
        /// follows the flag at that moment.
        /// </summary>
        private readonly FastSpinDataProvider _fastSpinDataProvider;

        // ReSharper disable once ConvertToPrimaryConstructor
        public Slot409MultiEngineRegularSpinAnimationComponent(FastSpinDataProvider fastSpinDataProvider)
        {
            _fastSpinDataProvider = fastSpinDataProvider;
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            return new EmptyIntervalAction(0);
        }
        
        protected override AbstractIntervalAction CreateStartSpinAnimation()
        {
            if (!_fastSpinDataProvider.IsFastSpinFeatureEnabled)
                return base.CreateStartSpinAnimation();

            return CreateStartFastSpinAnimation();
        }

        private AbstractIntervalAction CreateStartFastSpinAnimation()
        {
            // Engine i gets its own reel engine, line render object and game config, and each call
            // fetches the start-spin sound from the regular sound model.
            return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i => new StartFastSpinAction(
                _fastSpinDataProvider,
                _reelEngines[i],
                _linesRenderObjects[i],
                GetRegularSoundModel().GetStartSpinSound(),
                MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i])));
        }

        protected override AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            return _fastSpinDataProvider.IsFastSpinFeatureEnabled ? new EmptyIntervalAction(0) : base.CreateLineAnimation(response, soundModelFactory);
        }
    }
}
