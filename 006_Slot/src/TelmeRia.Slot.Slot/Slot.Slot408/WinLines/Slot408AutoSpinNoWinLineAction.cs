/*
 * Auto-spin win-line action that adds Slot408 expanded-wild visuals to the base per-icon
 * animation. When a cell counts as a wild win, the start hook runs the nudge controller's
 * expanded-wild win animation and the stop hook runs its idle animation. Each runs in parallel
 * with starting or stopping the stopped entity's "repeated" animation. Otherwise an empty action
 * fills the wild slot.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Slot.Slot384.Animations;
using TelmeRia.Slot.Slot.Slot408.NudgeIcons;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot408.WinLines
{
    internal class Slot408AutoSpinNoWinLineAction : Slot384AutoSpinNoWinLineAction
    {
        private readonly Slot408NudgeController _nudgeController;
        private readonly int _wildIcon;
        private readonly bool _isFreeSpins;
        /// <summary>
        /// Reel indices treated as wild during free spins, whatever icon they show.
        /// </summary>
        private readonly List<int> _mysteryReels;

        public Slot408AutoSpinNoWinLineAction(
            Slot408NudgeController nudgeController,
            IReelEngine engine,
            List<List<int>> viewReels,
            IEnumerable<Line> winLines,
            ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            ISpinConfig config,
            SoundPlayerNode winSound,
            SoundPlayerNode fsSound,
            int wildIcon,
            bool isFreeSpins,
            List<int> mysteryReels,
            int freeSpinIconId = -1)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, winSound, fsSound, freeSpinIconId)
        {
            _nudgeController = nudgeController;
            _wildIcon = wildIcon;
            _isFreeSpins = isFreeSpins;
            _mysteryReels = mysteryReels;
        }

        protected override AbstractIntervalAction StartAnimationOnIcon(int reelIndex, int lineIndex)
        {
            // The empty default keeps the ParallelInterval shape the same whether or not the wild
            // animation applies.
            AbstractIntervalAction reelWinningAction = new EmptyIntervalAction();

            if (IsWildWin(reelIndex, lineIndex))
            {
                reelWinningAction = _nudgeController.GetExpandedWildWinAnimation(reelIndex);
            }
            return new ParallelInterval(reelWinningAction, new FuncIntervalAction(() =>
            {
                var entity = Engine.GetStopedEntity(reelIndex, lineIndex);
                // With no stopped entity at this cell there is nothing to animate, but the
                // parallel wild action still runs.
                if (entity == null)
                {
                    return;
                }
                Engine.StartAnimation(entity, "repeated", null);
            }, true));
        }

        /// <summary>
        /// True only during free spins. Example: with _wildIcon 10, ViewReels[2][1] == 10 makes
        /// (2,1) a wild win. With _mysteryReels {3}, every cell on reel 3 qualifies. Outside free
        /// spins both cases give false.
        /// </summary>
        private bool IsWildWin(int reelIndex, int lineIndex)
        {
            return (ViewReels[reelIndex][lineIndex] == _wildIcon || _mysteryReels.Contains(reelIndex)) && _isFreeSpins;
        }

        protected override AbstractIntervalAction StopAnimationOnIcon(int reelIndex, int lineIndex)
        {
            AbstractIntervalAction reelStopWinningAction = new EmptyIntervalAction();

            if (IsWildWin(reelIndex, lineIndex))
            {
                // When the icon stops, the expanded wild's idle state takes the place of its win
                // animation.
                reelStopWinningAction = _nudgeController.GetExpandedWildIdle(reelIndex);
            }

            return new ParallelInterval(reelStopWinningAction, new FuncIntervalAction(() =>
            {
                var entity = Engine.GetStopedEntity(reelIndex, lineIndex);
                if (entity == null)
                {
                    return;
                }
                Engine.StopAnimation(entity, "repeated");
            }, true));
        }
    }
}
