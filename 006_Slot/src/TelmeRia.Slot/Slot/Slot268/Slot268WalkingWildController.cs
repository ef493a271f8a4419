/*
 * Tracks sticky wild positions of two icon kinds and drives three movable icons controllers and
 * the sounds from spin responses. Show records a response's positions and displays them. Move
 * animates every recorded icon away and clears the lists, schedules the new response's collide
 * icons after a delay, then records the new positions. Refresh and the delayed ShowCollides redraw
 * by hiding every cell and showing the recorded positions minus the collide cells. Initialize must
 * run before the others, and Stop halts the collide timer.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.Slot268;
using TelmeRia.Slot.Slot.Slot214.Moving;

namespace TelmeRia.Slot.Slot.Slot268
{
    /// <summary>
    /// The walking wilds of 268 (214's walking wilds, with the icons of 268's config): the sticky wilds walk right to
    /// left or left to right on each spin; where the two meet they show the collide icon after the config's delay.
    /// </summary>
    public class Slot268WalkingWildController
    {
        private readonly IFramePulse _framePulse;
        private readonly ISlot268RegularConfig _regularConfig;
        private readonly ISlot268WalkingWildConfig _config;
        private readonly IMovableIconsController _rightToLeft;
        private readonly IMovableIconsController _leftToRight;
        private readonly IMovableIconsController _collision;
        private readonly Slot268WalkingWildSoundController _sound;
        /// <summary>
        /// These hold sticky cell indexes that Positions decodes as reel = index % ReelCount and
        /// row = index / ReelCount. Fill only appends, so Show twice without Move or Clear lists a
        /// cell twice.
        /// </summary>
        private readonly IList<int> _rightToLeftOnReels = new List<int>();
        private readonly IList<int> _leftToRightOnReels = new List<int>();
        /// <summary>
        /// This holds the collide icons from the latest Move and stays set until the next Move
        /// replaces it. While it is non-empty, Refresh does not redraw, and ShowIcons leaves these
        /// cells out of both walking kinds.
        /// </summary>
        private IList<ReplaceableIcon> _collides = new List<ReplaceableIcon>();
        /// <summary>
        /// This keeps the collide timer started by Move so Stop can stop it. When a Move finds no
        /// collides, the reference keeps its previous value.
        /// </summary>
        private GameTimer _timer;

        public Slot268WalkingWildController(IFramePulse framePulse, ISlot268RegularConfig regularConfig,
            ISlot268WalkingWildConfig config, IMovableIconsController rightToLeft, IMovableIconsController leftToRight,
            Slot268WalkingWildSoundController sound, IMovableIconsController collision)
        {
            _framePulse = framePulse;
            _regularConfig = regularConfig;
            _config = config;
            _rightToLeft = rightToLeft;
            _leftToRight = leftToRight;
            _sound = sound;
            _collision = collision;
        }

        public void Initialize()
        {
            _rightToLeft.Initialize();
            _leftToRight.Initialize();
            _collision.Initialize();
        }

        public void Show(SpinResponse response)
        {
            Fill(response);
            ShowIcons();
        }

        public void Move(SpinResponse response)
        {
            // The previous Move's collide icons are hidden before the walking icons start
            // animating.
            foreach (var collide in _collides)
            {
                _collision.HideIconOnPosition(collide.Position);
            }

            // The move sound plays at most once per Move, and only when recorded icons are about
            // to walk.
            if (_rightToLeftOnReels.Count > 0 || _leftToRightOnReels.Count > 0)
            {
                _sound.PlayMoveSound();
            }

            // Each list is animated and then cleared, so the previous response's icons leave
            // before Fill records this response's.
            MoveIcons(_rightToLeft, _rightToLeftOnReels);
            MoveIcons(_leftToRight, _leftToRightOnReels);

            var factory = new ReplaceableIconFactory(_regularConfig.ReelCount);
            // Collide cells are the new response's sticky indexes whose icon is CollideIconId.
            // Example: with ReelCount 5 and sticky index 12 showing that icon, one ReplaceableIcon
            // is built for position 12.
            _collides = Positions(response, icon => icon == _config.CollideIconId).Select(p => factory.Create(p, _config.CollideIconId)).ToList();
            if (_collides.Count > 0)
            {
                // In Once mode, ShowCollides runs a single time after MoveToCollideDelay.
                _timer = new GameTimer(_config.MoveToCollideDelay, _framePulse, GameTimer.TimerMode.Once);
                _timer.Elapsed += ShowCollides;
                _timer.Start();
            }

            // Fill runs after the timer starts but synchronously, so the new positions are
            // recorded before ShowCollides shows them.
            Fill(response);
        }

        public void Refresh(SpinResponse current, SpinResponse previous)
        {
            // The feature start sound plays only when entering re-spins. Example: previous 0 and
            // current 3 plays it; previous 2 and current 1 does not.
            if (current.ReSpinCount > 0 && (previous == null || previous.ReSpinCount == 0))
            {
                _sound.PlayFeatureStartSound();
            }

            // While collides are set, Refresh leaves the icons as they are, and ShowCollides does
            // the redraw after the delay.
            if (_collides.Count == 0)
            {
                HideIcons();
                ShowIcons();
            }
        }

        public void Clear()
        {
            // Only the recorded positions are cleared. Icons on screen and _collides are left as
            // they are.
            _rightToLeftOnReels.Clear();
            _leftToRightOnReels.Clear();
        }

        public void Stop()
        {
            _timer?.Stop();
        }

        private void ShowCollides()
        {
            // The handler detaches itself from the timer that fired, so that timer cannot call it
            // again.
            _timer.Elapsed -= ShowCollides;
            // All cells are hidden first, so cells no longer recorded are emptied before the
            // remaining positions are shown.
            HideIcons();
            ShowIcons();
            _sound.PlayCollisionSound();
            foreach (var collide in _collides)
            {
                _collision.ShowChangeAnimation(collide);
            }
        }

        private void Fill(SpinResponse response)
        {
            foreach (int position in Positions(response, icon => icon == _config.RightToLeftIconId))
            {
                _rightToLeftOnReels.Add(position);
            }

            foreach (int position in Positions(response, icon => icon == _config.LeftToRightIconId))
            {
                _leftToRightOnReels.Add(position);
            }
        }

        /// <summary>
        /// Keeps sticky indexes whose reel and row lie inside ViewReels and whose icon matches;
        /// indexes out of range are skipped. Example: with ReelCount 5, index 13 reads
        /// ViewReels[3][2]. A null StickyIndexes yields nothing.
        /// </summary>
        private IEnumerable<int> Positions(SpinResponse response, System.Func<int, bool> isIcon)
        {
            var reels = response.ViewReels;
            int reelCount = _regularConfig.ReelCount;
            return (response.StickyIndexes ?? new List<int>())
                .Where(p => p % reelCount < reels.Count && p / reelCount < reels[p % reelCount].Count && isIcon(reels[p % reelCount][p / reelCount]));
        }

        private static void MoveIcons(IMovableIconsController controller, IList<int> icons)
        {
            foreach (int icon in icons)
            {
                controller.ShowMoveAnimation(icon);
            }

            // The leave animation gets the whole list before Clear empties it. Clear empties the
            // field passed in, not a copy.
            controller.ShowLeaveAnimation(icons);
            icons.Clear();
        }

        private void ShowIcons()
        {
            // Collide cells are removed from both kinds, so only the collision controller shows an
            // icon there.
            var collides = _collides.Select(c => c.Position).ToList();
            _rightToLeft.ShowIconsOnPosition(_rightToLeftOnReels.Except(collides).ToList());
            _leftToRight.ShowIconsOnPosition(_leftToRightOnReels.Except(collides).ToList());
        }

        private void HideIcons()
        {
            // This hides every grid cell on both controllers, whatever is recorded. Example: 5
            // reels and 3 lines give indexes 0 to 14.
            for (int i = 0; i < _regularConfig.ReelCount * _regularConfig.LineCount; i++)
            {
                _rightToLeft.HideIconOnPosition(i);
                _leftToRight.HideIconOnPosition(i);
            }
        }
    }
}
