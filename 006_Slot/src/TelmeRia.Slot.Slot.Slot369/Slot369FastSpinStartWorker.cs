/*
 * Starts a Slot369 fast spin. DoWorkAsync builds a ScaleStartFastSpinAction from the injected reel
 * engine, sound model, game config, anticipation provider and fast-spin data, then hands it to the
 * frame pulse with the caller's cancellation token and returns that task. Each call reads the
 * current autospin state and anticipator list, so the action reflects the slot state at the moment
 * the work starts.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.FastSpin.Actions;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Actions.Scale;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Components.ResourcesLinker;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot369
{
    public class Slot369FastSpinStartWorker : IWorker
    {
        private IFramePulse _framePulse;
        private IReelEngine _reelEngine;
        private IReelSoundModel _soundModel;
        private IGameConfig _gameConfig;
        private IAnticipatorActivatorProvider _anticipatorProvider;
        private ISlotStateProvider _slotStateProvider;
        private FastSpinDataProvider _fastSpinDataProvider;
        
        public Slot369FastSpinStartWorker(IFramePulse framePulse, IReelEngine reelEngine, IReelSoundModel soundModel, 
             IGameConfig gameConfig, IAnticipatorActivatorProvider anticipatorProvider, ISlotStateProvider slotStateProvider, FastSpinDataProvider fastSpinDataProvider)
        {
            _framePulse = framePulse;
            _reelEngine = reelEngine;
            _soundModel = soundModel;
            _gameConfig = gameConfig;
            _anticipatorProvider = anticipatorProvider;
            _slotStateProvider = slotStateProvider;
            _fastSpinDataProvider = fastSpinDataProvider;
        }
        
        public Task DoWorkAsync(CancellationToken token)
        {
            // The action is built fresh on every call, so it picks up any change in autospin mode
            // or anticipators since the previous spin.
            return _framePulse.StartActionSafeAsync(GetEngineStopAction(token), token);
        }

        private AbstractIntervalAction GetEngineStopAction(CancellationToken token)
        {
            // Only the first anticipator activator is used. When the provider's collection is
            // null, or empty, null is passed and the action gets no anticipator.
            var anticipatorActivator = _anticipatorProvider.AnticipatorActivator == null ? 
                null : _anticipatorProvider.AnticipatorActivator.FirstOrDefault();
            
            // During autospins the free-spin timing config drives the start; otherwise the regular
            // spin config does.
            var spinConfig = _slotStateProvider.IsAutospins
                ? _gameConfig.FreeSpinConfig
                : _gameConfig.RegularSpinConfig;

            return new ScaleStartFastSpinAction(_fastSpinDataProvider, _reelEngine, anticipatorActivator,
                _gameConfig.AnticipationConfig, _soundModel.GetStartSpinSound(), spinConfig);
        }
    }
}
