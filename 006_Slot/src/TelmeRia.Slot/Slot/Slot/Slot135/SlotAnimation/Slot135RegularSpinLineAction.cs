/*
 * Line-win action for regular spins that forwards every constructor argument to the
 * expandable-wild base. It changes only how a single line with sound is built: the blink action
 * gets a wider icon set than the wild indexes alone.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Icons;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.ExpandableWilds;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot135.SlotAnimation
{
    internal class Slot135RegularSpinLineAction : RegularSpinExpandableWildLineAction
    {
        public Slot135RegularSpinLineAction(ReelEngine engine, List<List<int>> viewReels,
            IEnumerable<Line> winLines,
            ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            ISpinConfig config,
            string animation,
            List<int> wildIndexes,
            List<int> bonusIndexes,
            List<int> scatterIndexes,
            SoundPlayerNode sound, IWildEnumerator wildEnumerator,
            IReelAnimationActivator wildActivator, IExpandableWildOperations wildOperations) : base(engine, viewReels,
            winLines, lineModel,
            lineRenderer, config, animation, wildIndexes, bonusIndexes, scatterIndexes, sound, wildEnumerator,
            wildActivator, wildOperations)
        {
           
        }

        protected override AbstractIntervalAction GetSingleLineWithSoundAction(Line line)
        {
            // Copies the wild list so the AddRange below does not grow the shared _wildIndexes
            // field on every call.
            var icons = new List<int>(_wildIndexes);
            // Adds icon ids 19 through 27, nine values, to the wild ids. For example, wilds [15]
            // become [15, 19, 20, …, 27].
            icons.AddRange(Enumerable.Range(19, 9));
            // The blink action is wrapped by CollectLineAction, so per-line collection from the
            // base still applies to this custom action.
            return CollectLineAction(line, new SingleLineExpandableWildSoundBlinkAction(Engine, WinLines, LineModel, LineRenderer, Config,
                Animation, GetAnimationItem(line), icons, WildActivator));
        }
    }
}
