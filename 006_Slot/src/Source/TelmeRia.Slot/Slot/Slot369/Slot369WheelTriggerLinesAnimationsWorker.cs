/*
 * Plays the line animation that follows a wheel-triggering spin by running one
 * Slot369ScatterNoWinLineAction on the frame pulse. GetAction reads the current response's view
 * reels and win lines. It passes these on with the regular spin config, the "repeated" string, the
 * win and start-spin sounds, the numbers 1 and 14, and the scene node with id windmill_holder as
 * the object to scale.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.Config;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Slot.Slot369.Animations;
using TelmeRia.Core.Sounds;
using TelmeRia.Core;

namespace TelmeRia.Slot.Slot.Slot369
{
    public class Slot369WheelTriggerLinesAnimationsWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly IReelEngine _reelEngine;
        private readonly IGameConfig _gameConfig;
        private readonly IReelSoundModel _soundModel;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlotSceneProvider _slotSceneProvider;

        public Slot369WheelTriggerLinesAnimationsWorker(
            IFramePulse framePulse,
            IReelEngine reelEngine,
            IResponseProvider<SpinResponse> responseProvider,
            IGameConfig gameConfig,
            IReelSoundModel soundModel,
            ISlotSceneProvider slotSceneProvider)
        {
            _framePulse = framePulse;
            _reelEngine = reelEngine;
            _responseProvider = responseProvider;
            _gameConfig = gameConfig;
            _soundModel = soundModel;
            _slotSceneProvider = slotSceneProvider;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _framePulse.StartActionSafeAsync(GetAction(), token);
        }

        private AbstractIntervalAction GetAction()
        {
            var response = _responseProvider.Current;

            // RegularSpinConfig is used whatever the autospin state, unlike the start worker,
            // which switches configs.
            return new Slot369ScatterNoWinLineAction(_reelEngine, response.ViewReels, response.WinLines, _gameConfig.RegularSpinConfig, "repeated", _soundModel.GetWinSound(), _soundModel.GetStartSpinSound(), new[] { 1, 14 }, GetObjectToScale());
        }

        private AbstractNode GetObjectToScale()
        {
            // The node is looked up each time an action is built, so the slot scene must already
            // be loaded when this worker runs.
            return _slotSceneProvider.SlotScene.FindById("windmill_holder");
        }
    }
}
