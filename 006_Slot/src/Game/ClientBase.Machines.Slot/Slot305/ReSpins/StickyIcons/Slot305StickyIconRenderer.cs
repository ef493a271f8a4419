/*
 * Replaces the inherited win animation of the sticky icon renderer. It plays the win sound and
 * then posts a "win" state-machine event to the first child of the background icon, returning that
 * event's task as the animation's completion. The token is not observed.
 */
namespace TelmeRia.Slot.Slot.Slot305.ReSpins.StickyIcons
{
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
    using TelmeRia.Shared.Slot.MultiEngine;
    using TelmeRia.Slot.MultiEngine;
    using TelmeRia.Slot.Scene;
    using TelmeRia.Slot.Slot.Slot280.Slots.WildHowl.StickyIcons.Sticky;
    using MachineHelpers = TelmeRia.Shared.Utils;

    using Monosyne;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;

    internal class Slot305StickyIconRenderer : Slot280WHStickyIconRenderer
    {
        #region Constructors
        public Slot305StickyIconRenderer(IFramePulse framePulse, IMultiReelEngine multiReelEngine, IMultiIconModel multiIconModel, ISlotSceneProvider sceneProvider, IMultiEngineSlotParams slotParams, IMultiEngineResponseHolder responseHolder, Slot280WHStickyIconRendererDto stickyDto) : base(framePulse, multiReelEngine, multiIconModel, sceneProvider, slotParams, responseHolder, stickyDto)
        {
        }
        #endregion Constructors

        #region Overrides of Slot280WHStickyIconRenderer

        public override Task PlayWinAnimationAsync(CancellationToken token)
        {
            MachineHelpers.PlaySound(_winSound);
            // First throws InvalidOperationException if the background icon has no children.
            return GetBgIcon().Children
                              .First()
                              .PostStateMachineEventAsync("win");
        }
        #endregion Overrides of Slot280WHStickyIconRenderer
    }
}
