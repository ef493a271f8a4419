/*
 * Builds the stop action for regular single re-spins on every reel engine. For each engine index
 * it chains reel stop sounds, per-reel stops and waits gated on the single re-spin
 * icon-on-position condition, a slot-wide wait gated on the single re-spin line-full condition,
 * and a fade of the stop sound. The chain matches the double re-spin stop provider, but it uses
 * the SingleRs conditions.
 */
namespace TelmeRia.Slot.Slot.Slot356.Actions.ReSpins.Regular
{
    using TelmeRia.Core.Conditions;
    using TelmeRia.Core.Sounds;
    using TelmeRia.Shared.Slot.MultiEngine;
    using TelmeRia.Slot.Actions;
    using TelmeRia.Slot.MultiEngine;
    using Monosyne.Actions.Interval;

    internal class Slot356ReSpinSlotStopActionProvider : ISlotActionProvider
    {
        private readonly IConditionProvider _conditionProvider;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiEngineResponseHolder _responseHolder;

        private readonly ICondition<int, int> _isIconExistsOnPosition;
        private readonly ICondition<int> _isLineFull;

        public Slot356ReSpinSlotStopActionProvider(
            IConditionProvider conditionProvider,
            IMultiReelEngine multiReelEngine,
            IReelSoundModel soundModel,
            IMultiEngineResponseHolder responseHolder)
        {
            _multiReelEngine = multiReelEngine;
            _soundModel = soundModel;
            _responseHolder = responseHolder;

            // Resolved once, by the same names the regular start provider passes, so the start and
            // stop actions read the same single re-spin conditions.
            _isLineFull = conditionProvider.GetCondition<ICondition<int>>("IsLineFullForSingleRs");
            _isIconExistsOnPosition =
                conditionProvider.GetCondition<ICondition<int, int>>("IsIconExistsOnPositionSingleRs");
        }

        private AbstractIntervalAction GetSlotStopAction(int engineIndex)
        {
            return new SlotStopActionBuilder(_multiReelEngine.ReelEngines[engineIndex], _soundModel, BuildType.Line)
                .AddReelStopSound()
                .AddReelStopAction(
                    (rb, reelIndex) =>
                    {
                        // The stop and its wait are gated by one negated lambda for this engine
                        // and reel. The lambda is evaluated when the builder calls it, not at
                        // build time.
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
            _multiReelEngine.ReelEngines.CreateAllEnginesParallelAction(i => GetSlotStopAction(i));
    }
}
