/*
 * Creates and moves the walking wild icons through the shared movement controller.
 * CreateIconsAsync builds one wild control per position from the data provider and registers them.
 * MoveIconsAsync pairs existing icons with freshly read positions and moves them all at once with
 * a sound. RemoveIcons clears the controller. Both methods read the data provider anew each time
 * they run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.WalkingIcons;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot261.WalkingIcons
{
    public class Slot261WalkingIconsController : IWalkingIconsController
    {
        private readonly IIconMovementController _movementController;
        private readonly IWalkingIconsDataProvider _iconsDataProvider;
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly ISlot261WalkingIconsCountValidator _countValidator;

        private readonly Lazy<SoundPlayerNode> _moveSound;

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(Slot261WalkingIconsController));

        public Slot261WalkingIconsController(
            IIconMovementController movementController,
            IWalkingIconsDataProvider iconsDataProvider,
            ISlotSceneProvider sceneProvider,
            ISlotUiControlFactory controlFactory,
            ISlot261WalkingIconsCountValidator countValidator)
        {
            _movementController = movementController;
            _iconsDataProvider = iconsDataProvider;
            _controlFactory = controlFactory;
            _countValidator = countValidator;

            _moveSound = new Lazy<SoundPlayerNode>(() => 
                sceneProvider.SoundScene.FindById<AbstractNode>("move_wild_sound").ExtractSound());
        }

        public async Task CreateIconsAsync(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            
            var icons = new Dictionary<Point, IMovableIcon>();
            
            // Controls are created one after another, and a repeated point makes Add throw.
            // Nothing is registered until every control exists, so a failure midway leaves the
            // movement controller unchanged.
            foreach (var index in _iconsDataProvider.GetData())
            {
                icons.Add(index.AsPoint(),
                    await _controlFactory.CreateAndInitializeAsync<Slot261WildIconUiControl>(token));
            }

            foreach (var icon in icons)
            {
                _movementController.AddIcon(icon.Value, icon.Key);
            }
        }

        public async Task MoveIconsAsync(CancellationToken token)
        {
            Log.Info("Icon Movement Started");

            var indexes = _iconsDataProvider.GetData();
            var currentPositions = _movementController.ExistingPositions;
            var tasks = new List<Task>();

            // A count mismatch is only logged; whether to continue is left to the validator.
            if (indexes.Count != currentPositions.Count)
            {
                Log.Warn($"walking icons new count not equal to exist. exist:{currentPositions.Count}, new:{indexes.Count}");
            }
            
            if (!_countValidator.IsValid(indexes.Count, currentPositions.Count))
            {
                return;
            }

            // The i-th existing position moves to the i-th new one. With 3 existing and 2 new, the
            // first two move and the third is not moved.
            for (var i = 0; i < Math.Min(indexes.Count, currentPositions.Count); i++)
            {
                Log.Info("Move icon from " + currentPositions[i] + " to " + indexes[i].AsPoint());
                tasks.Add(_movementController.MoveAsync(currentPositions[i], indexes[i].AsPoint(), token));
            }

            // The sound plays whenever the validator accepts, even if no move was started.
            _moveSound.Value.Play();

            await Task.WhenAll(tasks);

            Log.Info("Icon Movement Ended");
        }

        public void RemoveIcons()
        {
            _movementController.RemoveIcons();
        }
    }
}
