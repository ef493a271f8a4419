/*
 * Worker that plays the scatter animation on engine 0 only, using the current spin response, the
 * line model and the first lines render object. The spin config is chosen on each call from the
 * slot state, and the scatter icon indices come from the graphics slot params. The action is
 * started through the frame pulse and its task is returned.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot377.Animations;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Slots.Common;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot401.Workers
{
    public class Slot401ScatterAnimationWorker : IWorker
    {
        readonly IMultiReelEngine _reelEngines;
        readonly ISlotStateProvider _slotState;
        readonly IMultiEngineReelsLinesObject _reelsLinesObject;
        readonly ILineModelProvider _lineModelProvider;
        readonly IGraphicsSlotParams _slotParams;
        readonly IReelSoundModel _soundModel;
        readonly IGameConfig _gameConfig;
        readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        readonly IFramePulse _framePulse;
        
        public Slot401ScatterAnimationWorker(
            IMultiReelEngine reelEngines,
            ISlotStateProvider slotState, 
            IMultiEngineReelsLinesObject reelsLinesObject, 
            ILineModelProvider lineModelProvider,
            IGraphicsSlotParams slotParams, 
            IReelSoundModel soundModel, 
            IGameConfig gameConfig, 
            IResponseProvider<SpinResponse> spinResponseProvider,
            IFramePulse framePulse)
        {
            _reelEngines = reelEngines;
            _slotState = slotState;
            _reelsLinesObject = reelsLinesObject;
            _lineModelProvider = lineModelProvider;
            _slotParams = slotParams;
            _soundModel = soundModel;
            _gameConfig = gameConfig;
            _spinResponseProvider = spinResponseProvider;
            _framePulse = framePulse;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // Only the first engine and the first lines render object are passed, so this worker
            // animates scatters on engine 0 alone.
            var scatterAction = new Slot377ScatterNoWinLineAction(
                _reelEngines.ReelEngines[0],
                _spinResponseProvider.Current.ViewReels,
                _spinResponseProvider.Current.WinLines,
                _lineModelProvider.LineModel,
                _reelsLinesObject.MultiLinesRenderObjects[0],
                GetRegularSpinConfig(),
                "repeated",
                _soundModel.GetWinSound(),
                _soundModel.GetStartSpinSound(),
                _slotParams.ScatterIcons.Select(icon => icon.IconIndex).ToList()
            );

            // The token is not passed to StartActionSafeAsync; it is applied only through
            // WithCancellation on the returned task.
            return _framePulse
                .StartActionSafeAsync(scatterAction)
                .WithCancellation(token);
        }
        
        ISpinConfig GetRegularSpinConfig()
        {
            // During autospins the free-spin config is used, otherwise the regular-spin config.
            // The choice is made again on every DoWorkAsync call.
            return _slotState.IsAutospins ? _gameConfig.FreeSpinConfig : _gameConfig.RegularSpinConfig;
        }
    }
}
