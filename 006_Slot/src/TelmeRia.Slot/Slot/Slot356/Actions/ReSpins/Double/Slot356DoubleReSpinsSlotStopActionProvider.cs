/*
 * Builds the stop action for one side of the double re-spins mode and runs the double re-spin
 * providers. For each engine index the switcher config gives for the side, a SlotStopActionBuilder
 * chain adds reel stop sounds, per-reel stops and waits gated on the icon-on-position condition, a
 * slot-wide wait gated on the line-full condition, and a fade of the stop sound. The controller
 * holds one provider per side and starts through the frame pulse either all of them or the one
 * whose ActionType matches an id.
 */
namespace TelmeRia.Slot.Slot.Slot356.Actions.ReSpins.Double
{
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using TelmeRia.Core.Conditions;
    using TelmeRia.Core.Sounds;
    using TelmeRia.Shared.Slot.MultiEngine;
    using TelmeRia.Slot.Actions;
    using TelmeRia.Slot.MultiEngine;
    using TelmeRia.Slot.Slot.Slot356.Configs;
    using Monosyne;
    using Monosyne.Actions.Interval;
    using Monosyne.Ext;
    using Slots.Common.Helpers;

    internal class Slot356DoubleReSpinsSlotStopActionProvider : ISlotActionProvider<string>
    {
        private readonly int _doubleReSpinsSlotSideId;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IReelSoundModel _soundModel;
        private readonly Slot356SlotSwitcherConfig _switcherEngineConfig;
        private readonly IMultiEngineResponseHolder _responseHolder;

        private readonly ICondition<int, int> _isIconExistsOnPosition;
        private readonly ICondition<int> _isLineFull;

        public string ActionType => _doubleReSpinsSlotSideId.ToString();

        public Slot356DoubleReSpinsSlotStopActionProvider(
            int doubleReSpinsSlotSideId,
            IConditionProvider conditionProvider, 
            IMultiReelEngine multiReelEngine,
            IReelSoundModel soundModel,
            Slot356SlotSwitcherConfig switcherEngineConfig,
            IMultiEngineResponseHolder responseHolder)
        {
            _doubleReSpinsSlotSideId = doubleReSpinsSlotSideId;
            _multiReelEngine        = multiReelEngine;
            _soundModel             = soundModel;
            _switcherEngineConfig   = switcherEngineConfig;
            _responseHolder         = responseHolder;

            // Both conditions are resolved once here, by the same names the start provider passes.
            // The lambdas below only call IsSatisfied on them.
            _isIconExistsOnPosition = conditionProvider.GetCondition<ICondition<int, int>>("IsIconExistsOnPositionDoubleRs");
            _isLineFull             = conditionProvider.GetCondition<ICondition<int>>("IsLineFullForDoubleRs");
        }

        public AbstractIntervalAction GetSlotStopAction(int engineIndex)
        {
            return new SlotStopActionBuilder(
                    _multiReelEngine.ReelEngines[engineIndex],
                    _soundModel,
                    BuildType.Line)
                .AddReelStopSound()
                .AddReelStopAction((rb, reelIndex) =>
                        {
                            // The reel stop and its wait share one negated check on this engine
                            // and reel. They are passed as lambdas, so the condition is read when
                            // the builder invokes them, not when this method builds the chain. The
                            // view reel comes from the response entry for this engine and reel.
                            rb.AddReelStopIf(_responseHolder.SubViewReels[engineIndex][reelIndex],
                                    () => !_isIconExistsOnPosition.IsSatisfied(engineIndex, reelIndex))
                              .AddWaitReelStopIf(() => !_isIconExistsOnPosition.IsSatisfied(engineIndex, reelIndex));
                        },
                        BuildType.Line)
                .AddWaitSlotStopIf(() => !_isLineFull.IsSatisfied(engineIndex))
                .AddFadeSlotStopSound()
                .Build();
        }

        public AbstractIntervalAction GetAction() =>
            new ParallelInterval(
                _switcherEngineConfig
                    .GetModeEngineIndexes(_doubleReSpinsSlotSideId)
                    .Select(GetSlotStopAction)
                    .ToList());
    }

    public class Slot356DoubleReSpinsStartActionController
    {
        private readonly IFramePulse _framePulse;
        private readonly ISlotActionProvider<string>[] _doubleRsSlotActionProviders;

        public Slot356DoubleReSpinsStartActionController(
            IFramePulse framePulse,
            params ISlotActionProvider<string>[] doubleRsSlotActionProviders)
        {
            _framePulse = framePulse;
            _doubleRsSlotActionProviders = doubleRsSlotActionProviders;
        }

        public Task ExecuteAllAsync(CancellationToken token)
        {
            // Asks every provider for a fresh action and wraps them all in one ParallelInterval.
            // With no providers, the interval gets an empty array. The token goes both to
            // StartActionAsync and to WithCancellation.
            return _framePulse
                    .StartActionAsync(
                        new ParallelInterval(_doubleRsSlotActionProviders
                            .Select(p => p.GetAction())
                            .ToArray()),
                        token)
                    .WithCancellation(token);
        }

        public Task ExecuteAsync(string id, CancellationToken token)
        {
            // Takes the first provider whose ActionType equals id, so a provider built with side
            // id 1 answers to "1". First throws InvalidOperationException when no provider
            // matches. If two providers share an id, the later one is never reached.
            return _framePulse
                    .StartActionAsync(
                        _doubleRsSlotActionProviders
                            .First(p => p.ActionType == id)
                            .GetAction(),
                        token)
                    .WithCancellation(token);
        }
    }
}
