/*
 * Fills the movement controller from the iteration's initial view. Each cell whose icon id belongs
 * to a fallen icons state, and that has no icon yet, gets a new icon from the factory.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot245.FallenIcons.IterationProcessors
{
    /// <summary>
    /// Puts a fallen icon on each cell of the iteration's field that holds a fallen icon id and has none yet.
    /// </summary>
    public class Slot245SyncFallenIconsProcessor : ISlot245FallenIconsIterationProcessor
    {
        private readonly ISlot245FallenIconsConfig _config;
        private readonly Slot245FallenIconsFactory _factory;
        private readonly IIconMovementController _movementController;

        public Slot245SyncFallenIconsProcessor(
            ISlot245FallenIconsConfig config,
            Slot245FallenIconsFactory factory,
            IIconMovementController movementController)
        {
            _config = config;
            _factory = factory;
            _movementController = movementController;
        }

        public async Task ProcessAsync(Slot245FallenIconsItemModel iteration, CancellationToken token)
        {
            var viewReels = iteration.FallenIcons.InitialViewReels;
            for (var reel = 0; reel < viewReels.Count; reel++)
            {
                for (var line = 0; line < viewReels[reel].Count; line++)
                {
                    var iconId = viewReels[reel][line];
                    var position = new Point(reel, line);
                    // An id counts as fallen when any state's id set contains it. Cells that
                    // already hold an icon keep it, so running the step again adds no duplicates.
                    if (!_config.FallenIconsStateIds.Any(i => i.Value.Contains(iconId)) || _movementController.IsExists(position))
                    {
                        continue;
                    }

                    var icon = await _factory.CreateAsync(new IconIndex(reel, line, iconId), token);
                    // Checked after creation, so an icon created after cancellation is not added.
                    token.ThrowIfCancellationRequested();
                    _movementController.AddIcon(icon, position);
                }
            }
        }
    }
}
