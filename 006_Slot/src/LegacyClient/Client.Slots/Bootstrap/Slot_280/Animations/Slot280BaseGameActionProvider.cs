/*
 * Builds the reel-stop action used when a bonus lands, with one stop per reel engine, all running
 * in parallel. Engines, sub-responses and per-engine configs are held as dependencies and matched
 * up by engine index when the action is built.
 */
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.MultiEngine;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot280.Animations
{
    internal class Slot280BaseGameActionProvider
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiGameConfig _multiGameConfig;

        public Slot280BaseGameActionProvider(IMultiReelEngine multiReelEngine,
            IMultiEngineResponseHolder responseHolder,
            IReelSoundModel soundModel,
            IMultiGameConfig multiGameConfig)
        {
            _multiReelEngine = multiReelEngine;
            _responseHolder = responseHolder;
            _soundModel = soundModel;
            _multiGameConfig = multiGameConfig;
        }

        public AbstractIntervalAction GetBonusStopAction()
        {
            // For each engine index i, the stop uses engine i, sub view reels i, and the
            // regular-spin and anticipation configs of game config i. These lists must therefore
            // have at least as many entries as there are engines. The last argument is passed as
            // null.
            return MultiEngineUtils.CreateAllEnginesParallelAction(_multiReelEngine.ReelEngines,
                engineIndex => new SlotStopAction(_multiReelEngine.ReelEngines[engineIndex],
                    _responseHolder.SubViewReels[engineIndex],
                    _multiGameConfig.GameConfigs[engineIndex].RegularSpinConfig,
                    _multiGameConfig.GameConfigs[engineIndex].AnticipationConfig,
                    _soundModel, null));
        }
    }
}
