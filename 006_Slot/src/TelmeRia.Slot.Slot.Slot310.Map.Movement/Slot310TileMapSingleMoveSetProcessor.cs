/*
 * Drives the icon highlight for each single move set. PreProcessAsync steps the reel number
 * sequence and starts the effect on that reel's icon. PostProcessAsync sets the same icon back to
 * default. PreProcessAsync must run first each time, since only it advances the sequence and both
 * read the same current number.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.TileMapInfra.Movement;
using TelmeRia.Slot.Slot.Slot310.Map.HighLight;

namespace TelmeRia.Slot.Slot.Slot310.Map.Movement
{
    public class Slot310TileMapSingleMoveSetProcessor : ITileMapSingleMoveSetProcessor
    {
        private readonly Slot310IconHighlightController _iconHighlightController;
        private readonly Slot310HighLightController _highLightController;

        public Slot310TileMapSingleMoveSetProcessor(
            Slot310IconHighlightController iconHighlightController,
            Slot310HighLightController highLightController)
        {
            _iconHighlightController = iconHighlightController;
            _highLightController = highLightController;
        }

        public Task PreProcessAsync(CancellationToken token)
        {
            _highLightController.MoveNext();
            // The current number indexes the icon effect list directly, so it must fall within
            // that list's range.
            _iconHighlightController.Enable(_highLightController.GetCurrentReelNumber(), token);
            return Task.CompletedTask;
        }

        public Task PostProcessAsync(CancellationToken token)
        {
            _iconHighlightController.Disable(_highLightController.GetCurrentReelNumber());
            return Task.CompletedTask;
        }
    }
}
