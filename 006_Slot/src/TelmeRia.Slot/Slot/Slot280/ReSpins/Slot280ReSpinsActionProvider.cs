/*
 * Builds and runs the reel animations for a multi-engine re-spin round: starting spins, stopping
 * reels on the server's symbols, and showing win lines. Each private Get*Action method builds one
 * interval action for a single engine index, reading that engine's reel engine, game config, line
 * render objects and response data from collections that are all indexed by the same engine index.
 * ExecuteActionAsync turns a per-engine builder into one action covering every engine through
 * MultiEngineUtils.CreateAllEnginesParallelAction, then starts it on the frame pulse and returns
 * that task. SpinEngineAsync and StopEngineAsync reuse the same builders for a single engine.
 */
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.MultiEngine;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot280.ReSpins
{
    public class Slot280ReSpinsActionProvider
    {
        private readonly IFramePulse _framePulse;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiGameConfig _multiGameConfig;
        private readonly IMultiEngineSlotParams _multiEngineSlotParams;
        private readonly IMultiEngineReelsLinesObject _multiEngineReelsLinesObject;

        public Slot280ReSpinsActionProvider(
            IFramePulse framePulse,
            IMultiReelEngine multiReelEngine,
            IMultiEngineResponseHolder responseHolder,
            IReelSoundModel soundModel,
            IMultiGameConfig multiGameConfig,
            IMultiEngineSlotParams multiEngineSlotParams,
            IMultiEngineReelsLinesObject multiEngineReelsLinesObject)
        {
            _framePulse = framePulse;
            _multiReelEngine = multiReelEngine;
            _responseHolder = responseHolder;
            _soundModel = soundModel;
            _multiGameConfig = multiGameConfig;
            _multiEngineSlotParams = multiEngineSlotParams;
            _multiEngineReelsLinesObject = multiEngineReelsLinesObject;
        }

        /// <summary>
        /// Stop sequence for one engine: reel stop sound, then for each reel a stop on
        /// _responseHolder.SubViewReels[engineIndex][reelIndex] followed by a wait for that reel,
        /// then a wait for the whole slot and a fade of the stop sound. The response holder must
        /// already contain view reels for this engine when the per-reel lambda is invoked.
        /// </summary>
        private AbstractIntervalAction GetStopAction(int engineIndex)
        {
            return new SlotStopActionBuilder(_multiReelEngine.ReelEngines[engineIndex], _soundModel)
                .AddReelStopSound()
                .AddReelStopAction((rb, reelIndex) => rb.AddReelStop(_responseHolder.SubViewReels[engineIndex][reelIndex])
                    .AddWaitReelStop())
                .AddWaitSlotStop()
                .AddFadeSlotStopSound()
                .Build();
        }

        /// <summary>
        /// No animation activator is passed. Anticipation and regular-spin settings come from this
        /// engine's game config, so GameConfigs, MultiLinesRenderObjects and ReelEngines must line
        /// up by index.
        /// </summary>
        private AbstractIntervalAction GetStartSpinAction(int engineIndex)
        {
            return new StartSpinAction(
                _multiReelEngine.ReelEngines[engineIndex],
                animationActivator: null,
                _multiGameConfig.GameConfigs[engineIndex].AnticipationConfig,
                _multiEngineReelsLinesObject.MultiLinesRenderObjects[engineIndex],
                _soundModel.GetStartSpinSound(),
                _multiGameConfig.GameConfigs[engineIndex].RegularSpinConfig);
        }

        /// <summary>
        /// Win lines use FreeSpinLineAction with the engine's FreeSpinConfig rather than the
        /// regular spin config. SequenceInterval runs the two steps in order, so lines are cleared
        /// only after the line presentation ends.
        /// </summary>
        private AbstractIntervalAction GetWinLineAction(int engineIndex)
        {
            return new SequenceInterval(
                new FreeSpinLineAction(
                    _multiReelEngine.ReelEngines[engineIndex],
                    _responseHolder.SubWinLines[engineIndex],
                    _multiEngineSlotParams.MultiLineModels[engineIndex],
                    _multiEngineReelsLinesObject.MultiLinesRenderObjects[engineIndex],
                    _multiGameConfig.GameConfigs[engineIndex].FreeSpinConfig,
                    _soundModel.GetWinSound()),
                new ClearLinesAction(_multiEngineReelsLinesObject.MultiLinesRenderObjects[engineIndex]));
        }

        /// <summary>
        /// actionFunc is called with an engine index to build that engine's part. The combined
        /// action serves spin, stop and win lines alike, and the returned task comes from the frame
        /// pulse.
        /// </summary>
        private Task ExecuteActionAsync(
            System.Func<int, AbstractIntervalAction> actionFunc,
            CancellationToken token)
        {
            var winLinesAction = MultiEngineUtils.CreateAllEnginesParallelAction(
                _multiReelEngine.ReelEngines,
                actionFunc);

            return _framePulse.StartActionAsync(winLinesAction, token);
        }

        /// <summary>
        /// Plays win lines on all engines at once; each engine reads its own SubWinLines entry.
        /// </summary>
        public Task PlayWinLinesAsync(CancellationToken token)
        {
            return ExecuteActionAsync(i => GetWinLineAction(i), token);
        }

        /// <summary>
        /// Starts every engine spinning in parallel.
        /// </summary>
        public Task SpinAsync(CancellationToken token)
        {
            return ExecuteActionAsync(i => GetStartSpinAction(i), token);
        }

        /// <summary>
        /// Stops every engine in parallel on the current response's view reels.
        /// </summary>
        public Task StopAsync(CancellationToken token)
        {
            return ExecuteActionAsync(i => GetStopAction(i), token);
        }

        /// <summary>
        /// Spins only the given engine; engineIndex must be a valid index into ReelEngines and the
        /// other per-engine collections.
        /// </summary>
        public Task SpinEngineAsync(int engineIndex, CancellationToken token)
        {
            var spinAction = GetStartSpinAction(engineIndex);
            return _framePulse.StartActionAsync(spinAction, token);
        }

        /// <summary>
        /// Stops only the given engine, using the same stop sequence as StopAsync.
        /// </summary>
        public Task StopEngineAsync(int engineIndex, CancellationToken token)
        {
            var stopAction = GetStopAction(engineIndex);
            return _framePulse.StartActionAsync(stopAction, token);
        }
    }
}
