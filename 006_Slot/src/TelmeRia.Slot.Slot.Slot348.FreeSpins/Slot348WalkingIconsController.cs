/*
 * Manages the walking sticky icons used in free spins. It keeps a list of icon controllers that
 * matches the movement controller's ExistingPositions by index. Icons are created from the data
 * provider's positions and moved to new positions in parallel with one sound. The list is handed
 * to the frames controller for the fake reels and reveal animations. ReplaceIcons reads the prize
 * ids per position, so it must come before RemoveIcons, which empties both the list and the
 * positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.ReelEngineTools;
using TelmeRia.Shared.Slot.WalkingIcons;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot348.Progress;
using TelmeRia.Slot.Slot.Slot348.StickyIcons;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Utils;
using XLog;
using Log = XLog.LogManager;
using XPoint = Monosyne.Point;

namespace TelmeRia.Slot.Slot.Slot348.FreeSpins
{
    public class Slot348WalkingIconsController : IWalkingIconsController
    {
        private readonly ReelEngineOverlappingIconsController _overlappingIconsController;
        /// <summary>
        /// The logger name is kept exactly as written, so log filtering uses that string.
        /// </summary>
        private static readonly Logger Log = LogManager.Default.GetLogger("Slot261WalkingIconsController");
        private readonly IProgressionWinDataProvider _progressionWinDataProvider;
        
        private readonly Slot348StickyIconControllerFactory _controllerFactory;
        private readonly IWalkingIconsDataProvider _iconsDataProvider;
        /// <summary>
        /// Shared state across calls: an empty list means no icons are present, and
        /// CreateIconsAsync only builds icons when it is empty.
        /// </summary>
        private IList<Slot348StickyIconController> _stickyIcons = new List<Slot348StickyIconController>();
        private readonly IIconMovementController _movementController;
        private readonly Slot348FramesController _framesController;
        private readonly Lazy<SoundPlayerNode> _moveSound;

        public Slot348WalkingIconsController(IWalkingIconsDataProvider iconsDataProvider,
            Slot348StickyIconControllerFactory controllerFactory, IIconMovementController movementController,
            ISlotSceneProvider sceneProvider, 
            IProgressionWinDataProvider progressionWinDataProvider,
            Slot348FramesController framesController,ReelEngineOverlappingIconsController overlappingIconsController)
        {
            _iconsDataProvider = iconsDataProvider;
            _controllerFactory = controllerFactory;
            _movementController = movementController;
            _progressionWinDataProvider = progressionWinDataProvider;
            _framesController = framesController;
            _overlappingIconsController = overlappingIconsController;
            _moveSound = new Lazy<SoundPlayerNode>(() => sceneProvider.SoundScene.FindById<AbstractNode>("move_wild_sound").ExtractSound());
        }
        
        /// <summary>
        /// Cancellation is checked once at the start. Each icon is then created with
        /// CancellationToken.None, so a started creation runs to the end even if the token is
        /// cancelled.
        /// </summary>
        public async Task CreateIconsAsync(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            // A non-empty list makes this a no-op, so calling it twice does not add duplicates.
            if (_stickyIcons.Count != 0)
            {
                return;
            }

            foreach (IconIndex iconIndex in _iconsDataProvider.GetData())
            {
                Slot348StickyIconController iconController  = await _controllerFactory.CreateAsync(iconIndex.AsPoint(), CancellationToken.None);
                iconController.ToIdle();
                _stickyIcons.Add(iconController);
            }
        }

        /// <summary>
        /// Pairs the i-th existing position with the i-th new position from the data provider and
        /// awaits all moves together.
        /// </summary>
        public async Task MoveIconsAsync(CancellationToken token)
        {
            Log.Info("Icon Movement Started");
            IList<IconIndex> newIcons = _iconsDataProvider.GetData();
            IList<XPoint> existingIcons = _movementController.ExistingPositions;
            List<Task> tasks = new List<Task>();
            // When the counts differ, a warning is logged and nothing moves, so icons and
            // positions stay as they were.
            if (newIcons.Count != existingIcons.Count)
            {
                Log.Warn($"walking icons new count not equal to exist. exist:{existingIcons.Count}, new:{newIcons.Count}");
                return;
            }

            for (int i = 0; i < newIcons.Count; i++)
            {
                Log.Info("Move icon from " + existingIcons[i] + " to " + newIcons[i].AsPoint());
                // The controller's Position is set to the target before the move starts, so it
                // shows the destination while the animation runs.
                _stickyIcons[i].Position = newIcons[i].AsPoint();
                tasks.Add(_movementController.MoveAsync(existingIcons[i], newIcons[i].AsPoint(), token));
            }
            // The sound plays once for the whole group, after all moves have been started.
            _moveSound.Value.Play();
            await Task.WhenAll(tasks);
            Log.Info("Icon Movement Ended");
        }
        

        public Task RunFakeReelsAnimationAsync(CancellationToken token)
        {
            return _framesController.RunFakeReelsAnimationAsync(_stickyIcons, token);
        }

        public Task RevealPrizeAsync(CancellationToken token)
        {
            return _framesController.RevealPrizeAsync(_stickyIcons, token);
        }

        
        /// <summary>
        /// Does nothing unless the icon count equals the position count, since each icon takes the
        /// prize id of the position with the same index.
        /// </summary>
        public void ReplaceIcons()
        {
            if (_stickyIcons.Count != _movementController.ExistingPositions.Count)
            {
                return;
            }
            
            for (int i = 0; i < _stickyIcons.Count; i++)
            {
                int id =_progressionWinDataProvider.GetScatterIconId(_movementController.ExistingPositions[i]);
                _stickyIcons[i].ReplaceIcons(_movementController.ExistingPositions[i].X,_movementController.ExistingPositions[i].Y,id);
            }
        }

        public void RemoveIcons()
        {
            // Both the positions and the list are cleared, so the next CreateIconsAsync builds a
            // new set.
            _movementController.RemoveIcons();
            _stickyIcons.Clear();
        }
        
        public void HideIcons()
        {
            _stickyIcons.ForEach(icon=>icon.Visible = false);
        }

        public void ShowIcons()
        {
            _stickyIcons.ForEach(icon=>icon.Visible = true);
        }

        public void ToIdle()
        {
            _stickyIcons.ForEach(icon=>icon.ToIdle());
        }
    }
}
