/*
 * Free-spin expandable-wild line action for Slot74. It runs the base win-line sequence and then,
 * when the visible reels call for the big princess icon, plays the princess animation and waits
 * for its full duration.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.Icons;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.ExpandableWilds;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.SlotCommon.Slot94;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot74.Animation.Action {
    internal class Slot74FreeSpinExpandableWildLineAction : FreeSpinExpandableWildLineAction {
        private readonly Slot74PrincessComponent _princessComponent;

        public Slot74FreeSpinExpandableWildLineAction(ReelEngine engine, List<List<int>> viewReels,
            IEnumerable<Line> winLines, ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config,
            List<int> wildIcons,SoundPlayerNode winSound, IWildEnumerator wildEnumerator,
            IReelAnimationActivator wildActivator, IExpandableWildOperations wildOperations,
            Slot74PrincessComponent princessComponent) : base(
            engine, viewReels, winLines, lineModel, lineRenderer, config, wildIcons, winSound, wildEnumerator,
            wildActivator, wildOperations) {
            _princessComponent = princessComponent;
        }

        /// <summary>
        /// The wild expansion is computed first, and its first item is stored as the reel activator
        /// parameters before base.Build() is called.
        /// </summary>
        protected override AbstractIntervalAction Build() {
            var expand = WildOperations.ExpandWildAction(ViewReels, WildIcons, WildEnumerator, WildActivator,
                WildReels);
            ReelActivatorParameters = expand.Item1;
            var princessActions = MakePrincessActions(ViewReels);
            // When there are no princess steps, a zero-length empty action keeps the series at two
            // parts without adding time.
            return new SeriesAction(base.Build(),
                !princessActions.IsNullOrEmpty() ? new SequenceInterval(princessActions) : new EmptyIntervalAction(0f));
        }

        /// <summary>
        /// Returns an empty list when there is no princess component or the reels do not need the
        /// big princess icon. Otherwise it returns the animation start followed by a delay of the
        /// princess animation's duration, so the series lasts until that animation ends.
        /// </summary>
        private List<AbstractIntervalAction> MakePrincessActions(List<List<int>> viewReels) {
            var result = new List<AbstractIntervalAction>();
            if (_princessComponent != null && _princessComponent.IsBigPrincessIconNeed(viewReels)) {
                result.Add(new FuncIntervalAction(() => { _princessComponent.RunPrincessAnimation(); }, true));
                result.Add(new DelayAction(_princessComponent.PrincessAnimationDuration()));
            }
            return result;
        }
    }
}
