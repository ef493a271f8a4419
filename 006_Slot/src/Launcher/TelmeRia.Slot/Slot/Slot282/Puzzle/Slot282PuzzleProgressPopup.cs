/*
 * Puzzle popup whose post-initialization only creates its action launcher, driven by the frame
 * pulse and tied to the given cancellation source.
 */
using TelmeRia.Shared.Slot.Components.PuzzleFeature;
using TelmeRia.Shared.Slot.Components.PuzzleFeature.Popup;
using Monosyne.Scene.V3;
using Slots.Common.Utils;
using System.Threading;

namespace TelmeRia.Slot.Slot.Slot282.Puzzle
{
    internal class Slot282PuzzleProgressPopup : PuzzleProgressPopup
    {
        public Slot282PuzzleProgressPopup(ContainerNode node) : base(node)
        {
        }

        public override void PostInitialize(PuzzleProgressFeatureTimer timer, CancellationTokenSource cancellationTokenSource)
        {
            _actionLauncher = new ActionLauncher(FramePulse, cancellationTokenSource);
        }
    }
}
