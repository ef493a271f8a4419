/*
 * Reveals wilds with a crab that starts at the top of the last reel and walks toward the first
 * reel, stopping on every wild cell to stick it. Reels are visited from the highest index down and
 * rows in ascending order; if reel 0 has no wild, the crab still walks to its top cell. Travel
 * time comes from the distance between cells, and _currentPosition carries the crab's cell from
 * move to move. After the walk the crab hides, the background sounds are swapped and the base
 * completion step runs.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot101.MysteryWilds
{
    internal class Slot101CrabWildsComponent : Slot101BaseMysteryWildsComponent
    {
        #region Fields

        private const int OffsetDuration = 500;

        private ControlNode _crab;

        private Position _currentPosition;

        private Position _startPosition;

        private SoundPlayerNode _crabRunSound;

        private SoundPlayerNode _crabHideSound;

        private SoundPlayerNode _wildShow;

        #endregion

        #region Properties

        /// <summary>
        /// This variant reacts to the regular Wild symbol.
        /// </summary>
        protected override int WildIndex => (int)SlotIcon.Wild;

        #endregion

        #region Implementation of IGameComponent

        public override void ProcessEnvironment()
        {
            base.ProcessEnvironment();

            // Top cell of the last reel, where every walk begins.
            _startPosition = new Position(SlotParams.ReelCount - 1, 0);
           _currentPosition = _startPosition;

            _crabRunSound = SoundsScene.FindById<ControlNode>("crub_reel_run").GetSound();
            _crabHideSound = SoundsScene.FindById<ControlNode>("crub_finish").GetSound();
            _wildShow = SoundsScene.FindById<ControlNode>("crab_show_wild").GetSound();

            // Looping, so the run sound lasts exactly as long as MoveCrabAsync keeps it playing.
            _crabRunSound.Player.Looping = true;
        }

        #endregion 

        #region Override of IGameObject

        public override void Initialize()
        {
            base.Initialize();

            _crab = SlotScene.FindById<ControlNode>("crab");
        }

        #endregion
        
        #region Override

        protected override async void OnWildsAnimationBeginning()
        {
            // Resetting to the start first makes the initial placement a zero-distance move, so
            // only the position is taken from the tuple.
            _currentPosition = _startPosition;

            _crab.TransformModel.Position = GetNextMoveInformation(_startPosition).Item1;

            _crab.PostStateMachineEvent("appear");

            await GameTimer.Wait(OffsetDuration);

            if (CancellationTokenSource.IsCancellationRequested)
            {
                return;
            }

            // A cancellation inside StickyAnimation, or one found after a reel, ends the walk
            // early without hiding the crab or calling the base step.
            for (int reelIndex = SlotParams.ReelCount - 1; reelIndex >= 0; reelIndex--)
            {
                var winLines = GetWildsInReel(reelIndex);

                if (winLines.Count > 0)
                {
                    foreach (var lineIndex in winLines)
                    {
                        await MoveCrabAsync(reelIndex, lineIndex);

                        _wildShow.Play();

                        if (await StickyAnimation(reelIndex, lineIndex))
                        {
                            return;
                        }
                    }
                }
                else if (reelIndex == 0)
                {
                    // When reel 0 holds no wild, the crab goes to its top cell, so every completed
                    // walk ends on the first reel.
                    await MoveCrabAsync(0, 0);
                }

                if (CancellationTokenSource.IsCancellationRequested)
                {
                    return;
                }
            }

            BgSound.Stop();
            _crabHideSound.Play();

            NextBgSound.Play();
            _crab.PostStateMachineEvent("hide");

            base.OnWildsAnimationBeginning();
        }

        /// <summary>
        /// Перемещение крабика с одного прилипшего дикого в другой
        /// </summary>
        private async Task MoveCrabAsync(int reelIndex, int lineIndex)
        {
            // The looping run sound plays only while the move is awaited.
            _crabRunSound.Play();

            var moveInfo = GetNextMoveInformation(new Position(reelIndex, lineIndex));

            await _crab.MoveAsync(moveInfo.Item1, moveInfo.Item2);

            _crabRunSound.Stop();
        }

        /// <summary>
        /// Получение информации о новой позиции
        /// </summary>
        private Tuple<Vector2D, int> GetNextMoveInformation(Position nextPosition)
        {
            // Duration is the straight-line distance in cells times OffsetDuration. From (4,0) to
            // (2,1) that is √5 × 500 ≈ 1118 ms, truncated to an int.
            int moveAmount = (int)(Math.Sqrt(Math.Pow(_currentPosition.ReelIndex - nextPosition.ReelIndex, 2) + Math.Pow(_currentPosition.RowIndex - nextPosition.RowIndex, 2)) * OffsetDuration);

            var position = IconsHolderPosition + PositionInReels(nextPosition.ReelIndex, nextPosition.RowIndex);

            // Updates the crab's cell as a side effect, so calls must follow the actual moves in
            // the order they happen.
            _currentPosition = nextPosition;

            return new Tuple<Vector2D, int>(position, moveAmount);
        }

        #endregion

        #region Inner

        /// <summary>
        /// Cell coordinates on the reel grid, reel first and row second.
        /// </summary>
        private struct Position
        {
            public readonly int ReelIndex;
            public readonly int RowIndex;

            public Position(int reelIndex, int rowIndex)
            {
                ReelIndex = reelIndex;
                RowIndex = rowIndex;
            }
        }

        #endregion
    }
}
