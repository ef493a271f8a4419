/*
 * Provides the action that starts a regular spin, registered under the RegularSpinLines win-line
 * action type. The steps run in series. First the cash-icons processor removes its icons. Then the
 * builder clears lines, plays the start sound and starts the reels of the first engine, waiting
 * for each reel to reach speed. Acceleration duration and spin speed come from the regular spin
 * config, and subclasses can override both.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Slot.Slot377.Features.CashIcons;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot377.ActionProviders
{
    public class Slot377StartRegularSpinActionProvider
        : ISlotActionProvider<WinLineActionType>
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IGameConfig _gameConfig;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiEngineReelsLinesObject _linesObject;
        private readonly Slot377CashIconsProcessor _cashIconsProcessor;

        public WinLineActionType ActionType => WinLineActionType.RegularSpinLines;

        public Slot377StartRegularSpinActionProvider(
            IMultiReelEngine multiReelEngine,
            IGameConfig gameConfig,
            IReelSoundModel soundModel,
            IMultiEngineReelsLinesObject linesObject,
            Slot377CashIconsProcessor cashIconsProcessor)
        {
            _multiReelEngine = multiReelEngine;
            _gameConfig = gameConfig;
            _soundModel = soundModel;
            _linesObject = linesObject;
            _cashIconsProcessor = cashIconsProcessor;
        }

        public AbstractIntervalAction GetAction()
        {
            // Icon removal is its own first step in the series, so cash icons are gone before
            // lines are cleared and the reels start moving.
            return new SeriesAction(
                new FuncIntervalAction(() =>
                {
                    _cashIconsProcessor.RemoveIcons();
                }) ,
                new SlotStartActionBuilder(
                        _multiReelEngine.ReelEngines[0],
                        _soundModel,
                        _linesObject.MultiLinesRenderObjects[0],
                        _gameConfig.RegularSpinConfig)
                    .AddClearLines()
                    .AddSlotStartSound()
                    .AddReelsStart((b, i) =>
                    {
                        b
                            .AddStartSpin(AccelerationDuration(), SpinSpeed())
                            .AddWaitReelAccelerated();
                    })
                    .Build());
        }

        /// <summary>
        /// These are virtual so a subclass can change acceleration or speed without rebuilding the
        /// start sequence.
        /// </summary>
        protected virtual int AccelerationDuration() => _gameConfig.RegularSpinConfig.AccelerationDuration;

        protected virtual int SpinSpeed() => _gameConfig.RegularSpinConfig.SpinSpeed;
    }
}
