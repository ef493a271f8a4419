/*
 * Starts the reels spinning by building one StartSpinAction and running it on the frame pulse
 * until it ends or the token cancels. The action receives the reel engine, the start-spin sound,
 * the game's anticipation config, at most one anticipation activator, and a spin config chosen by
 * whether autospins are on.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using TelmeRia.Core.Sounds;
using TelmeRia.Core;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Scale;
using TelmeRia.Slot.Common.Infra;

namespace TelmeRia.Slot.Slot.Slot369
{
    public class Slot369RegularStartWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly IReelEngine _reelEngine;
        private readonly IReelSoundModel _soundModel;
        private readonly IGameConfig _gameConfig;
        private readonly IAnticipatorActivatorProvider _anticipatorProvider;
        private readonly ISlotStateProvider _slotStateProvider;

        public Slot369RegularStartWorker(
            IFramePulse framePulse,
            IReelEngine reelEngine,
            IReelSoundModel soundModel,
            IGameConfig gameConfig,
            IAnticipatorActivatorProvider anticipatorProvider,
            ISlotStateProvider slotStateProvider)
        {
            _framePulse = framePulse;
            _reelEngine = reelEngine;
            _soundModel = soundModel;
            _gameConfig = gameConfig;
            _anticipatorProvider = anticipatorProvider;
            _slotStateProvider = slotStateProvider;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _framePulse.StartActionSafeAsync(GetEngineStopAction(token), token);
        }

        private AbstractIntervalAction GetEngineStopAction(CancellationToken token)
        {
            // The sound is fetched anew each time the action is built.
            var startSpinSound = _soundModel.GetStartSpinSound();

            // A missing activator collection and an empty one both give null. Otherwise only the
            // first activator is used and any others are ignored.
            var anticipatorActivator = _anticipatorProvider.AnticipatorActivator is null ? null : _anticipatorProvider.AnticipatorActivator.FirstOrDefault();

            // Autospins take FreeSpinConfig. A manual spin takes RegularSpinConfig.
            var spinConfig = _slotStateProvider.IsAutospins ? _gameConfig.FreeSpinConfig : _gameConfig.RegularSpinConfig;

            return new StartSpinAction(_reelEngine, anticipatorActivator, _gameConfig.AnticipationConfig, startSpinSound, spinConfig);
        }
    }
}
