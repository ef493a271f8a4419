/*
 * Tracks chip icons that stick during re-spins and drives their visuals. StickIconsAsync places
 * every sticky position in the current response and is used at start and recovery.
 * StickNewIconsAsync adds only positions that are new since the previous response, and it skips
 * fireworks icons. Both methods record each position's chip value in _stickedIcons.
 * ShowExplosionsAsync and WinAsync read that record, and UnstickIcons clears it.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot4;
using TelmeRia.Slot.Slot.Slot280.ReSpins;
using Monosyne;
using Monosyne.Ext;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot280.Slots.VegasFireworks.StickyIcons
{
    internal class Slot280VFStickyIconsController : ISlot280VFStickyIconsController
    {
        private readonly IFramePulse _framePulse;
        private readonly ISlot280VFStickyControl _stickyControl;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot280ViewReelsExtractor _viewReelsExtractor;
        private readonly ISlot280Slot4IconsConfig _iconsConfig;
        private readonly Slot280VFChipsInfoProvider _chipsInfoProvider;
        private readonly Slot280VFChipsActionProvider _chipsActionProvider;
        private readonly Slot280VFFireworksController _fireworksController;
        /// <summary>
        /// Extracted again on every read, so it always reflects whichever response is current at
        /// the time of the call.
        /// </summary>
        private List<List<int>> ViewReels => _viewReelsExtractor.ExtractViewReels(_responseProvider.Current);
        /// <summary>
        /// Maps each sticky position to its chip value. For a repeated position, the first recorded
        /// value is kept.
        /// </summary>
        private readonly IDictionary<int, double> _stickedIcons = new Dictionary<int, double>();
        public Slot280VFStickyIconsController(
            IFramePulse framePulse,
            ISlot280VFStickyControl stickyControl,
            IResponseProvider<SpinResponse> responseProvider,
            Slot280ViewReelsExtractor viewReelsExtractor,
            ISlot280Slot4IconsConfig iconsConfig,
            Slot280VFChipsInfoProvider chipsInfoProvider,
            Slot280VFChipsActionProvider chipsActionProvider,
            Slot280VFFireworksController fireworksController
            )
        {
            _framePulse = framePulse;
            _stickyControl = stickyControl;
            _responseProvider = responseProvider;
            _viewReelsExtractor = viewReelsExtractor;
            _iconsConfig = iconsConfig;
            _chipsInfoProvider = chipsInfoProvider;
            _chipsActionProvider = chipsActionProvider;
            _fireworksController = fireworksController;
        }
        public Task StickIconsAsync(CancellationToken token)
        {
            List<Task> tasks = new List<Task>();

            List<List<int>> viewReels = ViewReels;
            // Positions in this list are passed to the sticky control with isUpdatedChips set to
            // true.
            IList<int> updatedChips = _chipsInfoProvider.GetUpdatedChips();

            foreach(int stickyIndex in _responseProvider.Current.StickyIndexes)
            {
                bool isUpdatedChips = updatedChips.Contains(stickyIndex);

                // The icon id comes from the extracted view reels at the sticky position, and it
                // selects the chip value and jackpot id.
                int iconId = viewReels.GetIndex(stickyIndex).DrawableIndex;
                double chipValue = _chipsInfoProvider.GetChipValue(iconId);
                int jackpotId = _chipsInfoProvider.GetJackpotId(iconId);

                Task stickyTask = _stickyControl.CreateStickyIconAsync(stickyIndex, chipValue, false, jackpotId, isUpdatedChips, token);
                tasks.Add(stickyTask);
                // A position that is already recorded keeps its value, so a second call does not
                // throw on a duplicate key.
                if(!_stickedIcons.ContainsKey(stickyIndex))
                {
                    _stickedIcons.Add(stickyIndex, chipValue);
                }
            }

            // All sticky animations run concurrently; an empty list gives a task that is already
            // complete.
            return Task.WhenAll(tasks);
        }
        public Task StickNewIconsAsync(CancellationToken token)
        {
            List<Task> tasks = new List<Task>();

            SpinResponse currentSpin = _responseProvider.Current;
            SpinResponse previousSpin = _responseProvider.Previous;

            // A set difference with no duplicates; for example, previous {3,7} and current
            // {3,7,12} gives {12}.
            List<int> stickyIndexes = currentSpin.StickyIndexes.Except(previousSpin.StickyIndexes).ToList();

            foreach(int stickyIndex in stickyIndexes)
            {
                // Read from the response by position, whereas StickIconsAsync uses the extracted
                // view reels.
                int iconId = currentSpin.GetIconByPosition(stickyIndex);

                // Fireworks icons are neither stuck nor recorded, so explosions and the win ignore
                // them.
                if(_iconsConfig.FireworksIconsIds.Contains(iconId))
                {
                    continue;
                }

                // l. Get chip value.
                double chipValue = _chipsInfoProvider.GetChipValue(iconId);
                int jackpotId = _chipsInfoProvider.GetJackpotId(iconId);

                Task task = _stickyControl.CreateStickyIconAsync(stickyIndex, chipValue, false, jackpotId, false, token);
                tasks.Add(task);
                if (!_stickedIcons.ContainsKey(stickyIndex))
                {
                    _stickedIcons.Add(stickyIndex, chipValue);
                }
            }

            // The count is taken before the fireworks filter, so the sound plays whenever any new
            // position appeared, including fireworks.
            if(stickyIndexes.Count > 0)
            {
                _stickyControl.PlayLandingSound();
            }

            return Task.WhenAll(tasks);
        }
        public Task PrepareFireworksAsync(CancellationToken token)
        {
            return _fireworksController.PrepareFireworksAsync(token);
        }
        public void ShowFireworks()
        {
            _fireworksController.ShowFireworks();
        }
        public Task ShowExplosionsAsync(CancellationToken token)
        {
            // Passes every recorded chip, including those stuck by earlier spins.
            return _fireworksController.ShowExplosionsAsync(_stickedIcons, token);
        }
        public Task WinAsync(CancellationToken token)
        {
            // The win action is built from the recorded chips and the current view reels, then run
            // on the frame pulse.
            Monosyne.Actions.Interval.AbstractIntervalAction action = _chipsActionProvider.GetWinAction(_stickedIcons, ViewReels);
            return _framePulse.StartActionAsync(action, token);
        }
        public void UnstickIcons()
        {
            _stickyControl.ResetAll();
            _stickedIcons.Clear();
        }
    }
}
