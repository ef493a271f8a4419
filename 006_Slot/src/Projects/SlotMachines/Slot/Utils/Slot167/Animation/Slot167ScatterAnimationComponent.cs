/*
 * Stops the Slot167 reel engines one after another, in the order Slot167Helper sorts them from the
 * view reels, with an action interval of 600 between them, and swaps each engine's landed icon for
 * its substitution icon. Each engine's sequence stops the reels, restarts the substitute icon's
 * sound, substitutes the entity at (0, 0), and then waits for the length of the substitute's
 * animation. CreateSlotStopAction fills _sortedIndexes before GetSlotStopAction reads it.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot167.Animation
{
    internal class Slot167ScatterAnimationComponent : MultiEngineScatterAnimationComponent
    {
        private int[] _sortedIndexes;

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            _sortedIndexes = Slot167Helper.GetScatterSortedEngineIndexes(response.ViewReels, _reelEngines.ToArray());

            return MultiEngineUtils.CreateAllEnginesParallelActionWithDelay(_sortedIndexes.Select(i => _reelEngines[i]).ToArray(), GetSlotStopAction, actionInterval: 600);
        }

        private AbstractIntervalAction GetSlotStopAction(int i)
        {
            // i is used as a position in the sorted order; a position past the end falls back to
            // engine 0.
            var sortedIndex = _sortedIndexes.Length > i ? _sortedIndexes[i] : 0;

            var engine = _reelEngines[sortedIndex];
            var iconId = Slot167Helper.GetIconIdFromSubViewReels(_responseHolder.SubViewReels[sortedIndex]);
            var drawIdx = engine.EntitiesEngine.GetComponentIndex(ReelsEngine.Components.ComponentNames.DrawableIndex);

            var substitutedIcon = Slot167Constants.LandingSubstitutionIcons[iconId];
            // The wait at the end of the series uses this duration, read from the substitute
            // icon's animation named by the empty string.
            var duration = engine.IconModel.Icon(substitutedIcon, true).GetAnimation(string.Empty).DurationInMilliseconds;

            var slotStopAction = new SlotStopAction(
                engine,
                _responseHolder.SubViewReels[sortedIndex],
                MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[sortedIndex]),
                _gameConfigs[sortedIndex].AnticipationConfig,
                GetRegularSoundModel(),
                MachineEnvironment.AnticipatorActivator[sortedIndex]);

            return new SeriesAction(
                slotStopAction,
                new WaitForSlotStop(engine),
                new FuncIntervalAction(() =>
                {
                    var sound = engine.IconModel.GetIconSound(substitutedIcon);
                    sound.Stop();
                    sound.Play();
                }, true),
                new FuncIntervalAction(() =>
                {
                    // The entity is fetched before SubstituteEntity runs, and its drawable index
                    // component is then set to the substitute icon as well.
                    var entity = engine.GetStopedEntity(0, 0);
                    engine.SubstituteEntity(0, 0, iconId, substitutedIcon, true, "");
                    entity.Set(drawIdx, substitutedIcon);
                }, true),
                new EmptyIntervalAction(duration));
        }
    }
}
