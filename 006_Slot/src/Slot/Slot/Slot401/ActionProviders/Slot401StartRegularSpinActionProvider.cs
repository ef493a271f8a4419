/*
 * Builds the start action for a regular spin on engine 0 using RegularSpinConfig. Fast spin mode
 * changes the speed and removes the per-reel start delay. The built sequence stops animations on
 * every engine, loops the start-spin sound and clears win lines. It then starts all reels with a
 * delay between them and waits for each to accelerate.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.FastSpin;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Sounds;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot401.ActionProviders
{
    public class Slot401StartRegularSpinActionProvider : ISlotActionProvider
    {
        private const int FastSpinExtraDelay = 500;

        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IGameConfig _gameConfig;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiEngineReelsLinesObject _linesObject;
        private readonly ISlotFastSpinConditionProvider _fastSpinConditionProvider;

        public Slot401StartRegularSpinActionProvider(IMultiReelEngine multiReelEngine, IGameConfig gameConfig,
            IReelSoundModel soundModel, IMultiEngineReelsLinesObject linesObject, ISlotFastSpinConditionProvider fastSpinConditionProvider)
        {
            _multiReelEngine = multiReelEngine;
            _gameConfig = gameConfig;
            _soundModel = soundModel;
            _linesObject = linesObject;
            _fastSpinConditionProvider = fastSpinConditionProvider;
        }

        public AbstractIntervalAction GetAction()
        {
            // With fast spin enabled, FastSpinExtraDelay is added to the speed and the per-reel
            // delay becomes 0. For example, SpinSpeed 2000 becomes 2500 and all reels start
            // together. Otherwise both values come straight from the config.
            int spinSpeed = _fastSpinConditionProvider.IsFastSpinEnabled()
                ? _gameConfig.RegularSpinConfig.SpinSpeed + FastSpinExtraDelay
                : _gameConfig.RegularSpinConfig.SpinSpeed;
            int spinDelay = _fastSpinConditionProvider.IsFastSpinEnabled() ? 0 : _gameConfig.RegularSpinConfig.SpinStartDelay;
            return new Shared.Slot.Actions.ActionBuilders.SlotStartActionBuilder(_multiReelEngine.ReelEngines[0], _soundModel,
                    _linesObject.MultiLinesRenderObjects[0], _gameConfig.RegularSpinConfig, BuildType.Basic)
                .AddCustom(new FuncIntervalAction(() =>
                {
                    // Animations are stopped on every engine, not only on engine 0, which is the
                    // one being spun.
                    _multiReelEngine.ReelEngines.ForEach(x => x.StopAllAnimations());
                }, true))
                .AddCustom(new PlaySoundLoopedAction(_soundModel.GetStartSpinSound()))
                .AddClearLines()
                .AddReelsStart((b, i) => b.AddStartSpinWithDelayBetweenReels(
                    _gameConfig.RegularSpinConfig.AccelerationDuration,
                    spinSpeed, spinDelay, 1).AddWaitReelAccelerated(), BuildType.All)
                .Build();
        }
    }
}
