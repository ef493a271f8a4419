/*
 * Keeps one frame control per reel position and records in _states which frame id each position
 * last showed, with -1 meaning none. Controls are created on demand inside holder nodes found in
 * the slot scene. UpdateFramesAsync animates only frames whose id changed, and RecoveryFramesAsync
 * sets them without animation. The win methods play win, big-win or jackpot states and add the
 * amounts to the footer total. HideFrames drops all controls and states so they are rebuilt on the
 * next call. Icon ids above MaxFrameId are clamped in place, which changes the caller's
 * DynamicIcon objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot308.Footer;
using TelmeRia.Slot.Slot.Slot308.Jackpot;
using Slots.Common.API.Model.Machine;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Monosyne.Scene.V3;
using static Monosyne.Ext.CommonNodeExtensions;
using static Slots.Common.Helpers.TaskHelpers;
using static Slots.Common.Utils.TypeExtensions;
using ISceneProvider = TelmeRia.Slot.Scene.ISlotSceneProvider;

namespace TelmeRia.Slot.Slot.Slot308.Frames
{
    class Slot308FramesController
    {
        /// <summary>
        /// Highest frame id; larger icon ids are overwritten with this value before use.
        /// </summary>
        const int MaxFrameId = 2;
        private readonly Slot308JackpotManager _manager;
        private readonly ISlotUiControlFactory _factory;
        /// <summary>
        /// Lazy, so the scene search runs on first use rather than at construction; the list index
        /// is the reel position.
        /// </summary>
        private readonly Lazy<IList<ContainerNode>> _holders;
        private readonly IDictionary<int,Slot308FrameUiControl> _frames = new Dictionary<int, Slot308FrameUiControl>();
        /// <summary>
        /// Positions 0 to 14 start at -1. Reading a position outside that range throws
        /// KeyNotFoundException.
        /// </summary>
        private readonly IDictionary<int, int> _states = Enumerable.Range(0, 15).Select(i => new {Key = i, Value = -1}).ToDictionary(x => x.Key, x => x.Value);
        private readonly Slot308TotalWinUpdater _totalWin;
        private readonly Slot308JackpotPanelController _jackpots;
        
        public Slot308FramesController(
            ISceneProvider sceneProvider,
            ISlotUiControlFactory factory,
            Slot308JackpotPanelController jackpots,
            Slot308JackpotManager manager,
            Slot308TotalWinUpdater totalWin)
        {
            _factory = factory;
            _manager = manager;
            _jackpots = jackpots;
            _totalWin = totalWin;
            _holders = new Lazy<IList<ContainerNode>>(() => sceneProvider.SlotScene.FindAllByPattern<ContainerNode>("holder_{0}"));
        }

        async Task PrepareFramesAsync(int position)
        {
            // The control is created inside the holder at that list index. If another call stored
            // a control for this position during the await, the new one is not kept.
            var frame = await _factory.CreateAndInitializeAsync<Slot308FrameUiControl>(_holders.Value[position]);
            if (!_frames.ContainsKey(position))
            {
                _frames.Add(position, frame);
            }
        }

        public async Task UpdateFramesAsync(IList<DynamicIcon> icons, CancellationToken token)
        {
            var showTasks = new List<Task>();
            foreach (var icon in icons)
            {
                if (!_frames.ContainsKey(icon.position))
                {
                    await PrepareFramesAsync(icon.position).WithCancellation(token);
                }

                if (icon.id > MaxFrameId)
                {
                    icon.id = MaxFrameId;
                }

                // Example: with state 1, an icon id of 1 adds no task. An icon id of 5 is clamped
                // to 2, posts "show_2" and records 2.
                if (_states[icon.position] != icon.id)
                {
                    showTasks.Add(_frames[icon.position].ShowAsync(icon.id, token));
                    // The state is recorded before the animation ends, so an overlapping call will
                    // not replay the same show.
                    _states[icon.position] = icon.id;
                }
            }

            // Controls are prepared one at a time, but all show animations run together.
            await Task.WhenAll(showTasks);
        }

        public async Task ShowInstantWinFramesAsync(IList<SpecialIconWinItem> icons, CancellationToken token)
        {
            var showTasks = new List<Task>();
            foreach (var icon in icons)
            {
                // Instant wins use IconsCount as the position key for the frame.
                if (!_frames.ContainsKey(icon.IconsCount))
                {
                    await PrepareFramesAsync(icon.IconsCount).WithCancellation(token);
                }

                showTasks.Add(ShowSingleWinAsync(icon, token));
            }

            await Task.WhenAll(showTasks);
        }

        async Task ShowSingleWinAsync(SpecialIconWinItem icon, CancellationToken token)
        {
            // Fractions are cut off before formatting; for example, 1250.75 is shown as 1250,
            // while the full WinAmount is still added to the total.
            var win = Math.Truncate(icon.WinAmount).ToShortenedStringEx();
            await _frames[icon.IconsCount].InstantWinAsync(win, token);

            if (!token.IsCancellationRequested)
            {
                _totalWin.Add(icon.WinAmount);
            }
        }

        public async Task RecoveryFramesAsync(IList<DynamicIcon> icons, CancellationToken token)
        {
            foreach (var icon in icons)
            {
                if (!_frames.ContainsKey(icon.position))
                {
                    await PrepareFramesAsync(icon.position).WithCancellation(token);
                }

                if (icon.id > MaxFrameId)
                {
                    icon.id = MaxFrameId;
                }

                // A cancelled token stops state changes, but missing controls are still prepared
                // before the check.
                if (!token.IsCancellationRequested && _states[icon.position] != icon.id)
                {
                    _frames[icon.position]?.Static(icon.id);
                    _states[icon.position] = icon.id;
                }
            }
        }

        /// <summary>
        /// Frame animations run in parallel with single set to false, which holds back popups. Once
        /// all have finished, jackpot popups play one after another in ascending id order. Example:
        /// values 5, 0 and 1 with JackpotCount 3 give popups 0 and then 1.
        /// </summary>
        public async Task WinFramesAsync(IList<DynamicIcon> icons, double bet, CancellationToken token)
        {
            var tasks = new List<Task>();
            foreach (var icon in icons)
            {
                tasks.Add(WinFrameAsync(icon, bet, token, false));
            }

            await Task.WhenAll(tasks);

            var jackpotIds = icons
                .Select(x => x.value)
                .Where(x => x < _manager.JackpotCount)
                .OrderBy(x => x)
                .ToList();

            foreach (var id in jackpotIds)
            {
                await _manager.ShowJackpotPopupAsync(id, token);
            }
        }

        public async Task WinFrameAsync(DynamicIcon icon, double bet, CancellationToken token, bool single = true)
        {
            if (token.IsCancellationRequested)
            {
                return;
            }

            if (!_frames.ContainsKey(icon.position))
            {
                await PrepareFramesAsync(icon.position).WithCancellation(token);
            }

            if (icon.id > MaxFrameId)
            {
                icon.id = MaxFrameId;
            }

            // An icon value below JackpotCount is a jackpot id. Any other value multiplies the
            // bet; for example, bet 2 and value 10 give 20.
            if (icon.value < _manager.JackpotCount)
            {
                var jackpotId = icon.value;

                // The jackpot value is read before the animations run, so the amount added is the
                // one current at the start.
                var winAmount = _manager.GetJackpotValue(jackpotId);
                await _frames[icon.position].JackpotAsync(icon.id, jackpotId, token);
                // A lone call shows its popup here, while WinFramesAsync shows all popups after
                // the batch.
                if (single)
                {
                    await _manager.ShowJackpotPopupAsync(jackpotId, token);
                }

                // If cancelled, neither the panel animation nor the total update runs, although
                // the frame may already have animated.
                if (token.IsCancellationRequested)
                {
                    return;
                }

                _jackpots.ShowAnimation(jackpotId);
                _totalWin.Add(winAmount);
            }
            else
            {
                var winAmount = bet * icon.value;
                await _frames[icon.position].WinAsync(icon.id, winAmount.ToShortenedStringEx(), token);
                if (!token.IsCancellationRequested)
                {
                    _totalWin.Add(winAmount);
                }
            }
        }

        public void HideFrames()
        {
            // Controls are forgotten and their nodes removed, so the next update creates fresh
            // ones in empty holders.
            _frames.Clear();
            for (var i = 0; i < _states.Count; i++)
            {
                _states[i] = -1;
            }

            foreach (var holder in _holders.Value)
            {
                holder.RemoveAllChildren();
            }
        }

    }
}
